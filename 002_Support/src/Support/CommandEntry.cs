using Fenrivia.Graphics3D.CommandProcessor;

namespace Support
{
	/// <summary>
	/// A named command and its callback.
	/// </summary>
	internal class CommandEntry
	{
		private CommandCallback callback;
		private string commandName;

		/// <summary>
		/// Construct a command entry
		/// </summary>
		/// <param name="name">The command name</param>
		/// <param name="callback">The callback to run</param>
		public CommandEntry(string name, CommandCallback callback)
		{
			// The callback is stored as given, and a null callback is accepted.
			this.callback = callback;
			commandName = name;
		}

		/// <summary>
		/// The command name
		/// </summary>
		public string CommandName
		{
			get { return commandName; }
		}
	}
}
