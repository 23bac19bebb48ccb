namespace Rendario.EmdFileStorageNet
{
	/// <summary>
	/// No state or behaviour; only the default constructor exists.
	/// </summary>
	internal class MetadataConverter
	{
	    public MetadataConverter()
	    {
	    }
	}
}
