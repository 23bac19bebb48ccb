/*
 * Releases COM objects through Marshal and ignores any other object.
 */
using System.Runtime.InteropServices;

namespace BrimeTor.ComUtilities
{
    public class MarshalWrapper : IMarshalWrapper
    {
        public void ReleaseComObject(object obj)
        {
            // ReleaseComObject throws ArgumentException for non-COM objects.
            if(Marshal.IsComObject(obj))
            {
                Marshal.ReleaseComObject(obj);
            }
        }
    }
}
