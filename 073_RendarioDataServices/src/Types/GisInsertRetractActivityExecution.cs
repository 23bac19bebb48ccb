/*
 * A GIS activity execution whose only addition is reporting the GisInsertRetract execution type.
 */
namespace Rendario.DataServices.Types
{
    public class GisInsertRetractActivityExecution : GisActivityExecution
    {
        internal override ActivityExecutionType ActivityExecutionType
        {
            get { return ActivityExecutionType.GisInsertRetract; }
        }
    }
}
