/*
 * Describes one camera-length entry as five numbered items stored in StructureBase: three doubles
 * (nominal, calibrated, rotation) and two strings (label, objective lens mode). Both constructors
 * register the same ids with the same types, so the parameterless one differs only by its
 * defaults. Each Has method and getter pair reads back the item with its id. This class defines
 * getters only, so it offers no way to change a value after construction.
 */
using System;
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    public class CameraLengthData : StructureBase
    {
        /// <summary>
        /// Defaults are 0.0 for the three doubles and null for both strings.
        /// </summary>
        public CameraLengthData() : base("CameraLengthData")
        {
            this.InitItem(1, DataType.Double, 0.0, false);
            this.InitItem(2, DataType.Double, 0.0, false);
            this.InitItem(3, DataType.Double, 0.0, false);
            this.InitItem(4, DataType.String, null, false);
            this.InitItem(5, DataType.String, null, false);
        }

        /// <summary>
        /// Ids 1 to 5 follow the parameter order, and the getters below depend on it. Calibrated
        /// reads id 2, so swapping the ids of nominal and calibrated here would swap what the two
        /// properties return.
        /// </summary>
        public CameraLengthData(Double nominal, Double calibrated, Double rotation, String label, String objectiveLensMode) : base("CameraLengthData")
        {
            this.InitItem(1, DataType.Double, nominal, false);
            this.InitItem(2, DataType.Double, calibrated, false);
            this.InitItem(3, DataType.Double, rotation, false);
            this.InitItem(4, DataType.String, label, false);
            this.InitItem(5, DataType.String, objectiveLensMode, false);
        }

        public Boolean HasNominal()
        {
            return this.HasItem(1);
        }

        public Double Nominal
        {
            get
            {
                return (Double)this.GetItem(1);
            }
        }

        public Boolean HasCalibrated()
        {
            return this.HasItem(2);
        }

        public Double Calibrated
        {
            get
            {
                return (Double)this.GetItem(2);
            }
        }

        public Boolean HasRotation()
        {
            return this.HasItem(3);
        }

        public Double Rotation
        {
            get
            {
                return (Double)this.GetItem(3);
            }
        }

        public Boolean HasLabel()
        {
            return this.HasItem(4);
        }

        public String Label
        {
            get
            {
                return (String)this.GetItem(4);
            }
        }

        public Boolean HasObjectiveLensMode()
        {
            return this.HasItem(5);
        }

        public String ObjectiveLensMode
        {
            get
            {
                return (String)this.GetItem(5);
            }
        }

    }
}
