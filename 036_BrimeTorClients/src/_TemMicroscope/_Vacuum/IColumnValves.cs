namespace BrimeTor.Clients._TemMicroscope._Vacuum
{
    /// <summary>
    /// The state of microscope column valves
    /// </summary>
    public interface IColumnValves
    {
        /// <summary>
        /// Gets a string value indicating the state of the microscope column valves.
        /// </summary>
        string State { get; }        
        /// <summary>
        /// Open and Close change the valves; read State afterwards to confirm the result.
        /// </summary>
        void Open();
        void Close();
 
    }
}
