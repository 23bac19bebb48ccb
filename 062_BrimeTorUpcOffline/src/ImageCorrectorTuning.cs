using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Enumerations;
using BrimeTor.Upc.Interface.Structures;


// ReSharper disable once CheckNamespace
namespace BrimeTor.Upc.Offline
{
	public class ImageCorrectorTuning : IImageCorrectorTuning
	{
		public bool Available => true;

		public ResultQuality TuneImageCorrector(ImageCorrectorParameters parameters) => ResultQuality.Good;
	}
}
