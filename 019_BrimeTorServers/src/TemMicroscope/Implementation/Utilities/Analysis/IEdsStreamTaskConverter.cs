/*
 * Maps EdsStreamSettings from the TemMicroscope structures onto the EDS acquisition library's
 * stream task settings.
 */
using BrimeTor.Libraries.EdsAcquisition.Tasks.Stream;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Analysis
{
    public interface IEdsStreamTaskConverter
    {
        EdsStreamTaskSettings ConvertSettings(EdsStreamSettings settings);
    }
}
