/*
 * Shared base of CallParameters and CallResult; it adds nothing to ApiValueCollection.
 */
using BrimeTor.Common.CSharp;

namespace BrimeTor.Orc.Interfaces.CSharp
{
    public class CallValueCollectionBase : ApiValueCollection
    {
        #region Construction
        public CallValueCollectionBase()
			: base()
		{
		}
        #endregion
    }
}
