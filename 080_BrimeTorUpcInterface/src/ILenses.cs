/*
 * Gets and sets lens values by LensType, either as plain or raw values; LimitsRaw gives the raw
 * range of a lens and GetLenses the list of lenses.
 */
using BrimeTor.TemCommon.Primitives;
using BrimeTor.Upc.Interface.Enumerations;
using System.Collections.Generic;

namespace BrimeTor.Upc.Interface
{
    public interface ILenses
    {
        double GetValue(LensType lensName);
        void SetValue(LensType lensName, double value);

        double GetValueRaw(LensType lensName);
        void SetValueRaw(LensType lensName, double value);

        Range<double> LimitsRaw(LensType lensName);

        List<LensType> GetLenses { get; }
    }
}
