/*
 * Saves a result together with what it carries. It first makes sure the result's activity
 * execution is saved, then saves any file or item tied to that execution.
 */
using Rendario.DataServices.Types;

namespace Rendario.DataServices
{
    public class ResultMethods
    {
        private readonly Service service;

        internal ResultMethods(Service svc)
        {
            this.service = svc;
        }

        public void SaveResult(ResultBase result)
        {
            if (result.ActivityExecution == null)
            {
                throw new DSArgumentException("Must provide an ActivityExecution to associate Result to.", DSExceptionSeverity.Error);
            }
            else
            {
                // An execution without a DSID is saved first so the file and item saves have one
                // to attach to.
                if (DSID.IsNullOrEmpty(result.ActivityExecution.DSID))
                {
                    this.service.ActivityMethods.SaveActivityExecution(result.ActivityExecution);
                }
            }

            // A result implementing both interfaces has its file saved before its item.
            if (result is IHasFile)
            {
                this.service.FileMethods.SaveFile(((IHasFile)result).File, result.ActivityExecution);
            }

            if (result is IHasItem)
            {
                this.service.ItemMethods.SaveItem(((IHasItem)result).Item, result.ActivityExecution);
            }
        }
    }
}
