#region Using directives

using System;
using System.Collections;
using Fenrivia.Graphics3D.IO;

#endregion

namespace Fenrivia.Graphics3D {
	/// <summary>
	/// Holds viewports for one host control. Add and Insert hand each viewport the owner, so
	/// OwnerControl must be set and must be a GraphicsControl first, or the cast fails.
	/// </summary>
	public class ViewportCollection : System.Collections.CollectionBase {
		internal System.Windows.Forms.UserControl OwnerControl = null;
		private bool isDisposed = false;

		/// <summary>
		/// Initializes a new instance of the ViewportCollection class.
		/// </summary>
		public ViewportCollection() { }

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Standard dispose pattern. Clear runs only on an explicit Dispose, not from the
		/// finalizer, and the flag makes repeated calls do nothing.
		/// </summary>
		private void Dispose(bool disposing) {
			if(!this.isDisposed) {
				if (disposing) {
					this.Clear();
				}

				this.isDisposed = true;
			}
		}

		~ViewportCollection() {
			Dispose(false);
		}

		/// <summary>
		/// Gets the Viewport at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the Viewport element in the collection.</param>
		public Viewport this[int index] {
			get { return ((Viewport) (this.List[index])); }
			set { List[index] = value; }
		}
		
		public int Add(Viewport e) {
			// The owner is assigned before the item is stored, so a failing cast leaves the
			// collection unchanged.
			e.OwnerSet((GraphicsControl) this.OwnerControl);
			return this.List.Add(e);
		}

		public int IndexOf(Viewport Viewport) {
			return this.List.IndexOf(Viewport);
		}

		public void Insert(int index, Viewport viewport) {
			viewport.OwnerSet((GraphicsControl) this.OwnerControl);
			this.List.Insert(index, viewport);
		}

		public void Remove(Viewport viewport) {
			this.List.Remove(viewport);
		}
		
		/// <summary>
		/// Add's a collection of Viewport's to the end of the collection.
		/// </summary>
		public void Add(ViewportCollection targetSet) {
			// Count is read once before the loop, so adding a collection to itself appends each
			// existing item once.
			int count = targetSet.Count;
			for (int i = 0; i < count; i++) {
				targetSet[i].OwnerSet((GraphicsControl) this.OwnerControl);
				Add(targetSet[i]);
			}
		}

		public bool Contains(Viewport Viewport) {
			return this.List.Contains(Viewport);
		}

		public void Reverse() {
			// Works on InnerList, so CollectionBase's OnSet and OnInsert hooks are not raised.
			this.InnerList.Reverse();
		}
		
		/// <summary>
		/// Gets a range of Viewport's.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="count"></param>
		public ViewportCollection GetRange(int index, int count) {
			ViewportCollection newGP = new ViewportCollection();
			// The new collection shares the same viewport instances and has no OwnerControl. Bad
			// index or count values throw ArgumentException or ArgumentOutOfRangeException.
			newGP.InnerList.AddRange(this.InnerList.GetRange(index, count));
			return newGP;
		}
	}
}
