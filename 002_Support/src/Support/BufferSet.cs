/*
 * Holds sizes and flags plus two uint arrays derived from them. Setting TotalSize reallocates
 * ColumnBuffer, and setting ColumnSize reallocates RowBuffer. Each array is sized to the value
 * shifted right by a loader amount, plus a loader extra when masked bits of the value are set.
 */
namespace Support {
	using System;
	internal class BufferSet:IBufferHolder {
		private uint totalSize;
		private uint[] rowBuffer;
		private uint columnSize;
		private uint extraFlags;
		private uint layerCount;
		private uint[] columnBuffer;
		public BufferSet() {
			totalSize=(uint)(Graphics3DManifestLoader.GetInt32(56821));	columnBuffer=null;
			columnSize=(uint)(Graphics3DManifestLoader.GetInt32(56825));	rowBuffer=null;
			layerCount=(uint)(Graphics3DManifestLoader.GetInt32(56829));
			extraFlags=(uint)(Graphics3DManifestLoader.GetInt32(56833));
		}
		/// <summary>
		/// Each set discards the previous ColumnBuffer contents; the new array starts zeroed.
		/// </summary>
		public uint TotalSize {get{return totalSize;} set{totalSize=value;
				if((((int)totalSize)&(Graphics3DManifestLoader.GetInt32(56789)))==0) 
					columnBuffer=new uint[(long)(value>>(Graphics3DManifestLoader.GetInt32(56793)))];
				else
					columnBuffer=new uint[(long)((uint)((((int)(value>>(Graphics3DManifestLoader.GetInt32(56797)))))+(Graphics3DManifestLoader.GetInt32(56801))))];
			}}
		public uint[] ColumnBuffer {get{ return columnBuffer;} set{ columnBuffer=value;}}
		public uint ColumnSize {get{return columnSize;} set{columnSize=value;
				if((((int)columnSize)&(Graphics3DManifestLoader.GetInt32(56805)))==0) 
					rowBuffer=new uint[(long)(value>>(Graphics3DManifestLoader.GetInt32(56809)))];
				else
					rowBuffer=new uint[(long)((uint)((((int)(value>>(Graphics3DManifestLoader.GetInt32(56813)))))+(Graphics3DManifestLoader.GetInt32(56817))))];
			}}
		/// <summary>
		/// Copies into the existing RowBuffer only when lengths match and ignores other lengths;
		/// ColumnSize must be set first, since rowBuffer starts null and its Length is read.
		/// </summary>
		public uint[] RowBuffer {get{return rowBuffer;} set{
			if(value.Length==rowBuffer.Length) Array.Copy(value,rowBuffer,value.Length);
			}}
		public uint LayerCount {get{return layerCount;} set{layerCount=value;}}
		public uint ExtraFlags {get{return extraFlags;} set{extraFlags=value;}}
	}
}
