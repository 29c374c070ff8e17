namespace Fenrivia.Graphics3D.CommandProcessor
{
    /// <summary>
    /// Defines a method that will execute a command entered from command-line.
    /// </summary>
    public delegate string CommandCallback(object sender, string[] args, string completeCommandstring);
}
