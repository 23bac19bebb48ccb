/*
 * Request to open a stream on an outlet of a target object, with attempt number and parameters.
 * The constructor presets only ParameterBytes to an empty array, so the strings stay null until
 * set.
 */
namespace BrimeTor.Orc.CSharp.Messages
{
    internal class StreamOpenRequestMessage : StreamMessageBase
    {
        public StreamOpenRequestMessage() : base(MessageType.StreamOpenRequest)
        {
            InitializeFieldsWithEmptyValues();
        }

        public byte AttemptNumber { get; set; }
        public string ObjectId { get; set; }
        public string OutletName { get; set; }
        public byte[] ParameterBytes { get; set; }

        private void InitializeFieldsWithEmptyValues()
        {
            ParameterBytes = new byte[0];
        }
    }
}
