using System;
using System.Collections.Generic;
using Rendario.EmdFileStorage;

namespace Rendario.EmdFileStorageNet
{
	/// <summary>
	/// An EMD file, which is an HDF5 file: created (an existing file is overwritten) at construction and open until
	/// Dispose. The root carries the writing application's name and version; SI features are the groups
	/// /Features/SIFeature/0, 1, ... in creation order.
	/// </summary>
	public class EmdFileNet : IEmdFileNet, IDisposable
	{
		private long file;

		private readonly EmdGroup siFeatures;

		private readonly List<ISiFeatureNet> features = new List<ISiFeatureNet>();

		public EmdFileNet(string filePath, string applicationName, string applicationVersion)
		{
			this.file = H5.Check(H5.H5Fcreate(filePath, H5.F_ACC_TRUNC, H5.P_DEFAULT, H5.P_DEFAULT), "H5Fcreate " + filePath);
			EmdGroup root = new EmdGroup(this.file, "/");
			root.SetAttribute("Application", applicationName);
			root.SetAttribute("ApplicationVersion", applicationVersion);
			this.siFeatures = root.Group("Features").Group("SIFeature");
		}

		public virtual ISiFeatureNet CreateSIFeature()
		{
			SiFeatureNet feature = new SiFeatureNet(this.siFeatures.Group(this.features.Count.ToString()));
			this.features.Add(feature);
			return feature;
		}

		public virtual List<ISiFeatureNet> GetSiFeatures()
		{
			return new List<ISiFeatureNet>(this.features);
		}

		/// <summary>
		/// This writer stores no spectrum profile features.
		/// </summary>
		public virtual ISpectrumProfileFeatureNet CreateSpectrumProfileFeature()
		{
			throw new NotSupportedException("Spectrum profile features are not supported.");
		}

		/// <summary>
		/// Writes everything appended so far to disk.
		/// </summary>
		public virtual void Save()
		{
			H5.Check(H5.H5Fflush(this.file, H5.F_SCOPE_GLOBAL), "H5Fflush");
		}

		public void Dispose()
		{
			if (this.file > 0)
			{
				H5.H5Fclose(this.file);
				this.file = 0;
			}
		}
	}
}
