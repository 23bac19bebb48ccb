/*
 * Switches the column projection to the magnification or camera length whose display label matches
 * a given string. SetProjector tries magnifications first and camera lengths second, searching
 * each across objective lens modes in the order HM, LM, then Lorentz LM, the last only when
 * configured. On a match it sets the objective lens and projector modes through
 * IColumnModeController, then sets the index on the projection. If setting the index fails, it
 * restores the modes captured at the start and rethrows as ApplicationServerException; if no label
 * matches, it throws.
 */
using System;
using System.Linq;

using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Optics.Lenses;

using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.SharedObjects;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Optics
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
      // Both modes are captured before anything changes, so a restore returns the column to its
      // state before this call.
      ProjectorMode originalProjectorMode = ompColumn.Mode.ProjectorMode;
      ObjectiveLensMode originalObjectiveLensMode = ompColumn.Mode.ObjectiveLensMode;

      void restoreOriginalMode() => columnModeController.SetObjectiveLensMode(originalObjectiveLensMode, originalProjectorMode);
      bool result = TrySetMagnification(label, restoreOriginalMode);

      // Camera lengths are searched only when no magnification matched, so a label that fits both
      // sets a magnification.
      if (!result)
        result = TrySetCameraLength(label, restoreOriginalMode);

      if (!result)
        throw new BrimeTor.Orc.Interfaces.CSharp.Exceptions.ApplicationServerException($"No camera length or magnification found with provided label {label}.");
    }

    private IProjection Projection => ompColumn.Optics.Projection;

    private bool IsLorentzAvailable => ompConfiguration.IsLorentzModeAvailable;

    private IMagnification FindMagnification(string label)
    {
      // The first match wins in the order HM, LM, Lorentz LM, which decides the mode when the same
      // label exists in several modes.
      return FindMagnificationInObjectiveLensMode(label, ObjectiveLensMode.HighMagnificationHm)
        ?? FindMagnificationInObjectiveLensMode(label, ObjectiveLensMode.LowMagnificationLm)
        ?? FindMagnificationInObjectiveLensMode(label, ObjectiveLensMode.LowTemModeLm);
    }

    private IMagnification FindMagnificationInObjectiveLensMode(string label, ObjectiveLensMode objectiveLensMode)
    {
      // Returning null lets the ?? chain skip Lorentz mode when the configuration does not offer
      // it.
      if (objectiveLensMode == ObjectiveLensMode.LowTemModeLm && !IsLorentzAvailable)
        return null;

      var magnifications = this.Projection.GetTemMagnificationsFull(objectiveLensMode).Values;

      // The comparison is exact and case-sensitive; a magnification with an unsupported sub mode
      // makes label generation throw, which ends the search.
      return magnifications.FirstOrDefault(mag => MagnificationLabelConverter.GetMagnificationLabel(mag) == label);
    }

    private bool TrySetMagnification(string label, Action restoreOriginalMode)
    {
      var magnification = FindMagnification(label);

      if (magnification != null)
      {
        // The mode is switched before the index is set, because the index refers to that mode's
        // list. If this switch itself throws, no restore happens.
        columnModeController.SetObjectiveLensMode(magnification.ObjectiveLensMode, ProjectorMode.ImagingMode);

        try
        {
          this.Projection.MagnificationIndex = magnification.Index;
        }
        catch (Exception e)
        {
          // The original modes are restored before rethrowing, so a failed index change does not
          // leave the column in the new mode.
          restoreOriginalMode?.Invoke();
          throw new BrimeTor.Orc.Interfaces.CSharp.Exceptions.ApplicationServerException("Failed to set desired magnification.", e);
        }

        return true;
      }

      return false;
    }

    private ICameraLength FindCameraLength(string label)
    {
      return FindCameraLengthInObjectiveLensMode(label, ObjectiveLensMode.HighMagnificationHm)
        ?? FindCameraLengthInObjectiveLensMode(label, ObjectiveLensMode.LowMagnificationLm)
        ?? FindCameraLengthInObjectiveLensMode(label, ObjectiveLensMode.LowTemModeLm);
    }

    private ICameraLength FindCameraLengthInObjectiveLensMode(string label, ObjectiveLensMode objectiveLensMode)
    {
      if (objectiveLensMode == ObjectiveLensMode.LowTemModeLm && !IsLorentzAvailable)
        return null;

      var cameraLengths = this.Projection.GetCameraLengthsFull(objectiveLensMode);

      return cameraLengths.FirstOrDefault(cam => CameraLengthLabelConverter.GetCameraLengthLabel(cam) == label);
    }

    private bool TrySetCameraLength(string label, Action restoreOriginalMode)
    {
      var cameraLength = FindCameraLength(label);

      if (cameraLength != null)
      {
        // Diffraction projector mode is selected for camera lengths, mirroring the imaging mode
        // used for magnifications.
        columnModeController.SetObjectiveLensMode(cameraLength.ObjectiveLensMode, ProjectorMode.DiffractionMode);

        try
        {
          // The camera length index is cast to int because the projection setter takes an int.
          this.Projection.CameraLengthIndex = (int)cameraLength.Index;
        }
        catch (Exception e)
        {
          restoreOriginalMode?.Invoke();
          throw new BrimeTor.Orc.Interfaces.CSharp.Exceptions.ApplicationServerException("Failed to set desired camera length.", e);
        }

        return true;
      }

      return false;
    }
  }
}
