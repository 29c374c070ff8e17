namespace Support
{
	internal partial class SceneNode
	{
		/// <summary>
		/// Adds this node to the session's items and makes the session its parent.
		/// </summary>
		public void AttachTo(Session session)
		{
			Parent = session;
			session.ItemList.Add(this);
		}

		/// <summary>
		/// A node is cleared when it has neither label nor caption.
		/// </summary>
		public bool IsCleared()
		{
			return string.IsNullOrEmpty(Label3) && string.IsNullOrEmpty(Caption);
		}
	}
}
