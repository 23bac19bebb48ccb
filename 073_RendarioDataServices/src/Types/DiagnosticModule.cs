/*
 * An activity version carrying a list of diagnostic settings, which can stamp one instrument ID
 * onto every setting and gather the settings' validation messages.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    [DataContract()]
    public class DiagnosticModule:ActivityVersion
    {
        public DiagnosticModule()
        {

        }

        [DataMember()]
        public DiagnosticSettingCollection DiagnosticSettings { get; set; }

        [DataMember()]
        public override bool IsDefinedByElementProperties
        {
            get
            {
                return true;
            }
        }

        public void SetInstrumentID(DSID instrumentID)
        {
            DiagnosticSettings.SetInstrumentID(instrumentID);
        }

        public bool IsValid(out string validationMessage)
        {
            //Get the Messages from the Settings, take any that are not empty, join them and return regardless of empty
            validationMessage = string.Join(Environment.NewLine, DiagnosticSettings.Select(x => { string m; x.EventPropertyTypeIdentifier.IsValid(out m); return m; }).Where(m => !string.IsNullOrEmpty(m)));
            // Example: two settings, one reporting "Bad range" and one reporting nothing, give
            // "Bad range" and false. A setting with a null identifier throws, and calling
            // SetInstrumentID first avoids that.
            return string.IsNullOrEmpty(validationMessage);
        }
    }
}
