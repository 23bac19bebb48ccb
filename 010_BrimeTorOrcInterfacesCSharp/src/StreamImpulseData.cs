/*
 * Carries the payload of a stream impulse as an ApiValueCollection, with a way to duplicate it.
 */
namespace BrimeTor.Orc.Interfaces.CSharp
{
    public class StreamImpulseData: ApiValueCollection
    {
        #region Public operations
        /// <summary>
        /// The copy gets the same type definitions and value references, not cloned values, and
        /// starts unserialized with no bytes. It reads the protected lists directly, without the
        /// serialized-state checks that GetValue applies.
        /// </summary>
        public StreamImpulseData CreateShallowCopy()
        {
            StreamImpulseData   copy = new StreamImpulseData();
            
            for (int dataItemIndex = 0, numberOfDataItems = this.values.Count; dataItemIndex < numberOfDataItems; dataItemIndex++)
                copy.AddValue(this.dataTypes[dataItemIndex], this.values[dataItemIndex]);
            
            return copy;
        }
        #endregion
    }
}
