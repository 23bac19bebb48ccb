// Stand-in for the vendor's Rendario.Applications.Common.Tasks.GetMetadataTask (outside code, not
// here): reads the metadata of the instrument that OmpFactory holds (stage position, high voltage
// as the application's state) into quantified metadata.
using System;
using Rendario.Applications.Common.Omp.Base;
using Rendario.Common.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Common.Quantities;

namespace Rendario.Applications.Common.Tasks
{
	public class GetMetadataTask
	{
		public IMetadataQuantified Result { get; private set; }

		public void Execute()
		{
			var instrument = OmpFactory.Instrument ?? throw new InvalidOperationException("No instrument is set.");
			var position = instrument.Column.Stage.Position;
			Result = new MetadataQuantified
			{
				Core = new CoreQuantified { Guid = Guid.NewGuid(), ApplicationSoftware = "Rendario", ApplicationSoftwareVersion = "1.0" },
				StageSettings = new StageSettingsQuantified(new StagePositionQuantified(new Length(position.X), new Length(position.Y),
					new Length(position.Z), new Angle(position.A), new Angle(position.B), new Angle(0)))
			};
		}
	}
}
