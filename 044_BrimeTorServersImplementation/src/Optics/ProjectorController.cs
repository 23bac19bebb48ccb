/*
 * Selects a magnification or camera length from its display label. It searches NanoSTEM, Mini and
 * then Lorentz, matching each entry's generated label against the requested one. A magnification
 * is tried first, and camera lengths are searched only if no magnification matches. On a match,
 * ColumnModeController switches the objective lens mode and projector mode before the index is
 * set. If setting the index fails, the lens and projector modes captured at the start are restored
 * and an ApplicationServerException is thrown.
 */
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.SharedObjects;
using System;
using System.Linq;

namespace BrimeTor.Servers.Implementation.Optics
{
    public class ProjectorController : IProjectorController
    {
        private readonly IColumn ompColumn;
        private readonly IConfiguration ompConfiguration;
        private readonly IColumnModeController columnModeController;

        public ProjectorController(IColumn ompColumn, IConfiguration ompConfiguration, IColumnModeController columnModeController)
        {
            this.ompColumn = ompColumn;
            this.ompConfiguration = ompConfiguration;
            this.columnModeController = columnModeController;
        }

        public void SetProjector(string label)
        {
            // The modes are captured before any change, so the restore action puts back the state
            // from before this call, not a state from partway through.
            var originalProjectorMode = ompColumn.Mode.ProjectorMode;
            var originalObjectiveLensMode = ompColumn.Mode.ObjectiveLensMode;
            void RestoreOriginalMode() => columnModeController.SetObjectiveLensMode(originalObjectiveLensMode, originalProjectorMode);
            bool magnificationFound = TrySetMagnification(label, RestoreOriginalMode);
            // The OR short-circuits, so camera lengths are searched only when no magnification
            // label matched.
            bool cameraLengthFound = magnificationFound || TrySetCameraLength(label, RestoreOriginalMode);
            if (!cameraLengthFound)
            {
                throw new ApplicationServerException($"No camera length or magnification found with provided label {label}.");
            }
        }

        private IProjection Projection => ompColumn.Optics.Projection;

        private bool IsLorentzAvailable => ompConfiguration.IsLorentzModeAvailable;

        /// <summary>
        /// The first mode with a match wins, so a label that exists in several modes selects the
        /// earliest one in the order NanoSTEM, Mini, Lorentz.
        /// </summary>
        private IMagnification FindMagnification(string label)
        {
            return FindMagnificationInObjectiveLensMode(label, ObjectiveLensMode.NanoSTEM) ??
                   FindMagnificationInObjectiveLensMode(label, ObjectiveLensMode.Mini) ??
                   FindMagnificationInObjectiveLensMode(label, ObjectiveLensMode.Lorentz);
        }

        private IMagnification FindMagnificationInObjectiveLensMode(string label, ObjectiveLensMode objectiveLensMode)
        {
            // Lorentz entries are never searched when the configuration lacks Lorentz mode, so
            // their labels are reported as not found.
            if (objectiveLensMode == ObjectiveLensMode.Lorentz && !IsLorentzAvailable)
            {
                return null;
            }
            var magnifications = Projection.GetTemMagnificationsFull(objectiveLensMode).Values;
            return magnifications.FirstOrDefault(mag => MagnificationLabelConverter.GetMagnificationLabel(mag) == label);
        }

        private bool TrySetMagnification(string label, Action restoreOriginalMode)
        {
            var magnification = FindMagnification(label);
            if (magnification != null)
            {
                // The mode switch happens outside the try block, so a failure here propagates
                // without the restore step.
                columnModeController.SetObjectiveLensMode(magnification.ObjectiveLensMode, ProjectorMode.Imaging);
                try
                {
                    Projection.MagnificationIndex = magnification.Index;
                }
                catch (Exception e)
                {
                    restoreOriginalMode();
                    throw new ApplicationServerException("Failed to set desired magnification.", e);
                }
                return true;
            }
            return false;
        }

        private ICameraLength FindCameraLength(string label)
        {
            return FindCameraLengthInObjectiveLensMode(label, ObjectiveLensMode.NanoSTEM) ??
                   FindCameraLengthInObjectiveLensMode(label, ObjectiveLensMode.Mini) ??
                   FindCameraLengthInObjectiveLensMode(label, ObjectiveLensMode.Lorentz);
        }

        private ICameraLength FindCameraLengthInObjectiveLensMode(string label, ObjectiveLensMode objectiveLensMode)
        {
            if (objectiveLensMode == ObjectiveLensMode.Lorentz && !IsLorentzAvailable)
            {
                return null;
            }
            var cameraLengths = Projection.GetCameraLengthsFull(objectiveLensMode);
            return cameraLengths.FirstOrDefault(cam => CameraLengthLabelConverter.GetCameraLengthLabel(cam) == label);
        }

        private bool TrySetCameraLength(string label, Action restoreOriginalMode)
        {
            var cameraLength = FindCameraLength(label);
            if (cameraLength != null)
            {
                columnModeController.SetObjectiveLensMode(cameraLength.ObjectiveLensMode, ProjectorMode.Diffraction);
                try
                {
                    // The camera length index is cast to int before it is written.
                    Projection.CameraLengthIndex = (int)cameraLength.Index;
                }
                catch (Exception e)
                {
                    restoreOriginalMode();
                    throw new ApplicationServerException("Failed to set desired camera length.", e);
                }
                return true;
            }
            return false;
        }
    }
}
