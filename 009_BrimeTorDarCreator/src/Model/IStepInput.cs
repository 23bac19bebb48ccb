namespace BrimeTor.DarCreator.Model
{
	/// <summary>
	/// What a step gets to work with.
	/// </summary>
	public interface IStepInput
	{
		ISettings Settings { get; }
	}
}
