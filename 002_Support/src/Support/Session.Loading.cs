using System.IO;

namespace Support
{
	internal partial class Session
	{
		/// <summary>
		/// Takes the file name as the session name and adds each line of the file to Items. A
		/// null or empty path, or a file that does not exist, loads nothing.
		/// </summary>
		private void Load(string path)
		{
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
				return;
			Name = Path.GetFileName(path);
			using (Reader = new StreamReader(path))
			{
				string line;
				while ((line = Reader.ReadLine()) != null)
				{
					RawValue = line;
					Items.Add(line);
				}
			}
			Reader = null;
		}
	}
}
