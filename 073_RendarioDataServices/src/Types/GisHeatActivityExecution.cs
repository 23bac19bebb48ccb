/*
 * A GIS activity execution whose only addition is reporting the GisHeat execution type.
 */
namespace Rendario.DataServices.Types
{
    public class GisHeatActivityExecution : GisActivityExecution
    {
        internal override ActivityExecutionType ActivityExecutionType
        {
            get { return ActivityExecutionType.GisHeat; }
        }
    }
}
