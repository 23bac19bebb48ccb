/*
 * Read-only pairing of a data value with its metadata, as returned by the EDX task runner.
 */
namespace BrimeTor.Libraries.EdsAcquisition.Primitives
{
    public class DataWithMetadata<TData, TMetadata>
    {
        public TData Data { get; }
        public TMetadata Metadata { get; }

        public DataWithMetadata(TData data, TMetadata metadata)
        {
            this.Data = data;
            Metadata = metadata;
        }
    }
}
