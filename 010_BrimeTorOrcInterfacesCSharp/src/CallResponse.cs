/*
 * Pairs a call's result with the WideCallId it answers. The result is fixed at construction, while
 * the id is set afterwards and may stay null.
 */
namespace BrimeTor.Orc.Interfaces.CSharp
{
    public class CallResponse
    {
        #region Construction
        public CallResponse(CallResult result)
        {
            this.Result = result;
        }
        #endregion
        #region Properties
        public WideCallId WideCallId { get; set; }
        public CallResult Result     { get; private set; }
        #endregion
    }
}
