using Evbera.AutoStar.TuneFirstOrderAberrations;
using Evbera.AutoStar.TuneSecondOrderAberrations;

namespace Evbera.AutoStar
{
    /// <summary>
    /// The OptiStem service: hands out the first- and second-order aberration tunings.
    /// </summary>
    public interface IOptiStem
    {
        ITuneFirstOrderAberrations CreateTuneFirstOrderAberrations();
        ITuneSecondOrderAberrations CreateTuneSecondOrderAberrations();
    }
}
