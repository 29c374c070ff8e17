/*
 * Keeps a System.Drawing bitmap paired with an OpenGL 2D texture name, and uploads the image
 * through one of two paths. CreateGlTexture copies the bitmap, resizes it to power-of-two
 * dimensions reduced by the resolution setting, flips it and uploads it directly. The pixelData
 * path converts the bitmap to a byte array through GLRender, uploads it with TexImage2D or
 * gluBuild2DMipmaps, and later pushes changes with TexSubImage2D. A texture name is generated
 * lazily whenever textureId is zero, and ReleaseGlTexture deletes it and clears the byte state.
 * Width and Height read the bitmap, so a bitmap must be set before any size-dependent call.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using Graphics3D.OpenGL;

using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.IO;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// 
	/// </summary>
	public class Texture : Object, System.IDisposable
	{
		/// <summary>
		/// Zero means no GL texture: IsValid compares against it, and several methods generate a
		/// new name when textureId equals zero.
		/// </summary>
		internal const uint NoTexture = 0;
		/// <summary>
		/// Format version of the saved texture block.
		/// </summary>
		internal const uint kStream_Texture = 0;
		internal uint textureId;
		internal System.Drawing.Bitmap bitmap;
		/// <summary>
		/// Image bytes for the pixelData path, GL.Bytes per pixel; UploadSubImage only uses the
		/// buffer when its length is GL.Bytes * Width * Height.
		/// </summary>
		internal byte[] pixelData;
		internal bool useMipmaps;

		/// <summary>
		/// CreateGlTexture divides each power-of-two dimension by 2 raised to (High - resolution),
		/// with a floor of 64.
		/// </summary>
		internal TextureResolution resolution = TextureResolution.High;

		/// <summary></summary>
		public Texture()
		{
			ResetState();
		}

		/// <summary></summary>
		internal Bitmap LoadBitmap( string filepath )
		{
			// A path containing a backslash is opened as a file; anything else is read as a
			// manifest resource scoped to this type's namespace. If construction throws, a message
			// is shown, null is returned and this.bitmap keeps its previous value.
			try {
				// check if a file path

				if( filepath.Contains( @"\" ) ) {
					this.bitmap = new System.Drawing.Bitmap( filepath );
				}
				else {
					this.bitmap = new System.Drawing.Bitmap( this.GetType(), filepath );
				}
			}
			catch {
				DialogResult result = MessageBox.Show( Messages.BITMAP_COULD_NOT_LOAD );
				return null;
			}
			// ReplaceBitmap stores a copy, so the returned bitmap is that copy rather than the
			// instance created above.
			ReplaceBitmap( this.bitmap );
			return this.bitmap;
		}

		/// <summary>
		/// Generates a texture name if none exists, keeps a private copy so the caller may dispose
		/// its bitmap, then uploads through CreateGlTexture; the upload result is ignored.
		/// </summary>
		internal void ReplaceBitmap( System.Drawing.Bitmap bitmap )
		{
			if( this.textureId == 0 ) {
				this.textureId = GLRender.GenerateTextureIds( 1 );
			}

			// make a local copy of the bitmap
			this.bitmap = new System.Drawing.Bitmap( bitmap, bitmap.Width, bitmap.Height );

			bool result = CreateGlTexture( textureId, this.bitmap, resolution );
		}

		/// <summary></summary>
		public void Bind( System.Drawing.Bitmap bitmap )
		{
			if( this.textureId == 0 ) {
				this.textureId = GLRender.GenerateTextureIds( 1 );
			}

			// make a local copy of the bitmap
			this.bitmap = new System.Drawing.Bitmap( bitmap, bitmap.Width, bitmap.Height );

			bool result = CreateGlTexture( textureId, this.bitmap, resolution );
		}

		internal void SetRampBitmap( int width, int height, ColorRamp colors, System.Drawing.Bitmap bitmap )
		{
			if( this.textureId == 0 ) {
				this.textureId = GLRender.GenerateTextureIds( 1 );
			}

			// Stored by reference, not copied, and its bytes are kept in pixelData so later
			// updates can go through UploadSubImage; the upload size comes from this bitmap's
			// Width and Height.
			this.bitmap = bitmap;

			// extract bitmap data for quick updates
			this.pixelData = GLRender.GetBitmapBytes( bitmap );
			UploadToGpu();
		}

		/// <summary></summary>
		public bool IsValid()
		{
			return this.textureId != NoTexture;
		}

		/// <summary></summary>
		public System.Drawing.Bitmap GetBitmap()
		{
			return this.bitmap;
		}

		/// <summary></summary>
		public override bool Validate()
		{
			// Uploads only once: it returns false when a texture name already exists or there is
			// no bitmap.
			if( this.ID != 0 ) {
				return false;
			}
			else if( Bitmap == null ) {
				return false;
			}

			ReplaceBitmap( this.Bitmap );
			return true;
		}

		/// <summary>
		/// Rounds to the nearest power of two, never below 128, and may round down; ties round up.
		/// Example: 300 lies between 256 and 512, and 300-256=44 &lt; 212, so the result is 256;
		/// 100 gives 128; 384 gives 512.
		/// </summary>
		internal int NextPowerOfTwo( int size )
		{
			int low = 128;
			int high = 256;

			while( high < size ) {
				low = high;
				high = high << 1;
			}

			if( size - low < high - size ) {
				return low;
			}
			else {
				return high;
			}
		}

		/// <summary></summary>
		public override void Clear()
		{
			// Only the bitmap reference is dropped; the GL texture is left in place.
			base.Clear();
			this.bitmap = null;
		}

		/// <summary></summary>
		public override void Copy( Fenrivia.Graphics3D.Interfaces.IObject source )
		{
			base.Copy( source );

			Texture tx = (Texture)source;
			// The cast throws if source is not a Texture, and Clone is called on the source
			// bitmap, so the source must have one.
			this.bitmap = (System.Drawing.Bitmap)tx.GetBitmap().Clone();

		}

		/// <summary></summary>
		public override void Save( BinaryWriter bw )
		{
			base.Save( bw );
			// The bitmap is written inside a block tagged with kStream_Texture after the base
			// state; Restore reads in the same order.
			SaveBlock sb = new SaveBlock( bw, kStream_Texture, "Texture" );

			// Save the bitmap
			GBinaryWriter.Write( this.bitmap, bw );
			sb.SaveFooter( bw );
		}

		/// <summary></summary>
		public override void Restore( BinaryReader br )
		{
			base.Restore( br );
			RestoreBlock rb = new RestoreBlock( br, kStream_Texture, "Texture" );

			// Retrieve the bitmap
			this.bitmap = GBinaryReader.ReadBitmap( br );
			rb.RestoreFooter( br );
		}

		/// <summary></summary>
		public virtual void Dispose()
		{
			// Only the GL texture is deleted; the bitmap is not disposed.
			ReleaseGlTexture();
		}

		/// <summary></summary>
		internal bool CreateGlTexture( uint id, Bitmap bitmap, TextureResolution resolution )
		{
			if( bitmap == null ) {
				return false;
			}

			GlApi.Enable( (int)GLTarget.Texture2D );

			int texture_width = NextPowerOfTwo( bitmap.Width );
			int texture_height = NextPowerOfTwo( bitmap.Height );

			System.Drawing.Bitmap newbitmap;
			// Example: a 1000x300 bitmap with High minus resolution equal to 1 gives power 2;
			// NextPowerOfTwo yields 1024x256, which scales to 512x128.
			int power = (int)TextureResolution.High - (int)resolution;
			power = (int)System.Math.Pow( 2.0, power);

			// Now scale the bitmap
			if( texture_width / power < 64 ) {
				texture_width = 64;
			}
			else {
				texture_width = texture_width / power;
			}

			if( texture_height / power < 64 ) {
				texture_height = 64;
			}
			else {
				texture_height = texture_height / power;
			}

			newbitmap = new System.Drawing.Bitmap( bitmap, new System.Drawing.Size( texture_width, texture_height ) );
			// GDI+ rows run top to bottom while the first row given to TexImage2D is the bottom
			// one, so the image is flipped vertically.
			newbitmap.RotateFlip( RotateFlipType.RotateNoneFlipY );

			System.Drawing.Rectangle rect = new System.Drawing.Rectangle( 0, 0, newbitmap.Width, newbitmap.Height );
			// Format32bppArgb is stored in memory as B,G,R,A bytes on little-endian machines,
			// which matches GL.Bgra with UnsignedByte.
			BitmapData bits = newbitmap.LockBits( rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb );

			GlApi.BindTexture( (int)GLTarget.Texture2D, id );
			GlApi.TexParameteri( (int)GLTarget.Texture2D, (int)GLOption.TextureMagFilter, (int)GL.Linear );
			GlApi.TexParameteri( (int)GLTarget.Texture2D, (int)GLOption.TextureMinFilter, (int)GL.Linear );

			GlApi.TexImage2D( (int)GLTarget.Texture2D, 0, (int)GL.Rgba8, bits.Width, bits.Height, 0, (int)GL.Bgra, (int)GL.UnsignedByte, bits.Scan0 );

			// TexImage2D has copied the pixels by the time it returns, so the bits can be unlocked
			// and the scaled copy disposed.
			newbitmap.UnlockBits( bits );
			GlApi.BindTexture( (int)GLTarget.Texture2D, 0 );

			newbitmap.Dispose();
			GlApi.Disable( (int)GLTarget.Texture2D );
			return true;
		}

		internal void ResetState()
		{
			this.pixelData = null;
			this.useMipmaps = false;
			this.textureId = 0;
		}

		internal void ReleaseGlTexture()
		{
			if( this.textureId != 0 ) {
				int[] textures = new int[1];
				textures[0] = (int)this.textureId;

				GlApi.DeleteTextures( 1, textures );

				this.textureId = 0;
			}
			ResetState();
		}

		internal void UploadToGpu()
		{
			UploadToGpu( Width, Height );
		}

		private void UploadToGpu( int width, int height )
		{
			// pixelData must hold width*height pixels at GL.Bytes each; the texture is left bound
			// when this method returns.
			if( this.textureId == 0 ) {
				GlApi.GenTextures( 1, ref this.textureId );
			}

			GlApi.BindTexture( (int)GLTarget.Texture2D, this.textureId );

			// Check if using Build2DMipmaps
			if( this.useMipmaps ) {
				int result = glu.Build2DMipmaps( (int)GLTarget.Texture2D, (int)GL.Rgba, width, height, (int)GL.Bgra, (int)GL.UnsignedByte, this.pixelData );
			}
			else {
				GlApi.TexImage2D( (int)GLTarget.Texture2D, 0, (int)GL.Rgba8, width, height, 0, (int)GL.Bgra, (int)GL.UnsignedByte, this.pixelData );
			}
			GlApi.TexParameteri( (int)GLTarget.Texture2D, (int)GLOption.TextureMagFilter, (int)GL.Linear );
			GlApi.TexParameteri( (int)GLTarget.Texture2D, (int)GLOption.TextureMinFilter, (int)GL.Linear );

			if( this.useMipmaps ) {
				// This call runs after the TexParameteri above and overrides its min filter, so
				// mipmapped textures end up sampling with LinearMipmapLinear.
				GlApi.TexParameterf( (int)GLTarget.Texture2D, (int)GLOption.TextureMinFilter, (float)GL.LinearMipmapLinear );
			}
			else {
				GlApi.TexParameterf( (int)GLTarget.Texture2D, (int)GLOption.TextureMinFilter, (float)GL.Linear );
			}
			GlApi.TexParameterf( (int)GLOption.PerspectiveCorrectionHint, (int)GL.Nicest, 1.0f );
		}

		internal void SetNearestFilter()
		{
			// Binds, changes both filters and unbinds to 0, so any previous binding is not
			// restored.
			GlApi.BindTexture( (int)GLTarget.Texture2D, this.textureId );
			//Point filtering is used to minimize terrible quality pixelation pixels close-up.
			GlApi.TexParameteri( (int)GLTarget.Texture2D, (int)GLOption.TextureMagFilter, (int)GL.PNearest );
			GlApi.TexParameteri( (int)GLTarget.Texture2D, (int)GLOption.TextureMinFilter, (int)GL.PNearest );
			GlApi.BindTexture( (int)GLTarget.Texture2D, 0 );
		}

		internal void SetLinearFilter()
		{
			GlApi.BindTexture( (int)GLTarget.Texture2D, this.textureId );
			GlApi.TexParameteri( (int)GLTarget.Texture2D, (int)GLOption.TextureMagFilter, (int)GL.Linear );
			// With mipmaps enabled the min filter becomes MipmapNearest; otherwise both filters
			// are linear.
			GlApi.TexParameteri( (int)GLTarget.Texture2D, (int)GLOption.TextureMinFilter, this.useMipmaps ? (int)GL.MipmapNearest : (int)GL.Linear );
			GlApi.BindTexture( (int)GLTarget.Texture2D, 0 );
		}

		internal void SetMinLod()
		{
			GlApi.BindTexture( (int)GLTarget.Texture2D, this.textureId );
			GlApi.TexParameterf( (int)GLOption.PerspectiveCorrectionHint, (int)GL.Nicest, 1.0f );
			GlApi.BindTexture( (int)GLTarget.Texture2D, 0 );
		}

		internal void SetMaxLod()
		{
			GlApi.BindTexture( (int)GLTarget.Texture2D, this.textureId );
			GlApi.TexParameterf( (int)GLOption.PerspectiveCorrectionHint, (int)GL.Nicest, 1.0f );
			GlApi.BindTexture( (int)GLTarget.Texture2D, 0 );
		}

		internal void ReadPixels()
		{
			// Copies mip level 0 back into the existing buffer, which must already be large
			// enough; the texture stays bound.
			if( this.pixelData == null ) {
				return;
			}

			try {
				// Reads from this texture; errors are swallowed and
				// pixelData keeps its old contents.
				GlApi.BindTexture( (int)GLTarget.Texture2D, this.textureId );
				GlApi.GetTexImage( (int)GLTarget.Texture2D, 0, (int)GL.Bgra, (int)GL.UnsignedByte, this.pixelData );
			}
			catch {
			}
		}

		internal void FillSolidColor( int w, int h )
		{
			// Releasing first means UploadToGpu generates a fresh name. this.bitmap is not
			// changed, so Width and Height still describe the old bitmap.
			ReleaseGlTexture();

			int size = 0;
			size = w * (int)GL.Bytes * h;

			this.pixelData = new byte[size];
			this.useMipmaps = false;

			int dataptr = 0;
			dataptr = 0;

			while( dataptr < size ) {
				// Bytes are written as B,G,R,A under GL.Bgra, so every pixel is opaque blue.
				this.pixelData[dataptr] = 0xFF;

				this.pixelData[dataptr + 1] = 0x00;
				this.pixelData[dataptr + 2] = 0x00;
				this.pixelData[dataptr + 3] = 0xFF;
				dataptr = dataptr + 4;
			}

			UploadToGpu( w, h );
		}

		internal void FillCheckerboard( int w, int h )
		{
			ReleaseGlTexture();

			int size = 0;
			size = w * (int)GL.Bytes * h;

			this.pixelData = new byte[size];
			this.useMipmaps = false;

			int u = 0;
			int v = 0;
			int i = 0;
			byte color = 0x00;

			for( v = 0; v < h; v = v + 1 ) {
				for( u = 0; u < w; u = u + 1 ) {
					i = w * (int)GL.Bytes * v + u * (int)GL.Bytes;

					color = 0xFF;

					// Squares are 32 pixels wide; the square holding (0,0) is black and its
					// neighbours are white. Example: u=40, v=10 gives 1+0, which is odd, so the
					// pixel is white.
					if( ( ( u / 32 ) + ( v / 32 ) ) % 2 == 0 ) {
						color = 0x00;
					}

					this.pixelData[i] = color;
					this.pixelData[i + 1] = color;
					this.pixelData[i + 2] = color;
					this.pixelData[i + 3] = 255;
				}
			}

			UploadToGpu( w, h );
		}

		internal bool LoadBitmapWithMipmaps( System.Drawing.Bitmap bitmap, bool enable_mipmaps )
		{
			// The old texture is released before the null check, so a null bitmap leaves no
			// texture and returns false.
			ReleaseGlTexture();

			if( bitmap == null ) {
				return false;
			}

			// set bitmap
			this.bitmap = bitmap;

			// mipmaps enabled
			this.useMipmaps = enable_mipmaps;

			// convert bitmap to array
			this.pixelData = GLRender.GetBitmapBytes( bitmap );

			// create OpenGL texture
			UploadToGpu();
			return true;
		}

		internal bool UpdatePixels( System.Drawing.Bitmap bitmap )
		{
			if( bitmap == null ) {
				return false;
			}

			bool result = false;

			// size changed, texture needs to be recreated
			if( this.bitmap == null || Width != bitmap.Width || Height != bitmap.Height ) {
				result = LoadBitmapWithMipmaps( bitmap, this.useMipmaps );
				return result;
			}

			// write to array
			result = GLRender.CopyBitmapToBytes( bitmap, this.pixelData );
			if( result == false ) {
				return false;
			}

			UploadSubImage();
			return true;
		}

		internal bool MatchesPixels( System.Drawing.Bitmap bitmap )
		{
			// no array to read data from
			if( this.pixelData == null ) {
				return false;
			}

			// The texture is read back before the bitmap is checked, so pixelData is refreshed
			// even when false is returned. The result is CopyBytesToBitmap's; no pixel comparison
			// is made.
			ReadPixels();

			// no new bitmap
			if( bitmap == null ) {
				return false;
			}

			// texture needs to be rewritten 
			if( Width != bitmap.Width || Height != bitmap.Height ) {
				return false;
			}

			// write to bitmap
			bool result = GLRender.CopyBytesToBitmap( this.pixelData, bitmap );

			return result;
		}

		internal bool LoadFileWithMipmaps( string bitmappath, bool enable_mipmaps )
		{
			ReleaseGlTexture();

			System.Drawing.Bitmap bitmap = GLRender.LoadBitmap( bitmappath );

			if( bitmap == null ) {
				return false;
			}

			// Loading keeps a copy of this bitmap in this.bitmap, so the loaded one can be
			// disposed right after.
			bool result = LoadBitmapWithMipmaps( new System.Drawing.Bitmap( bitmap ), enable_mipmaps );
			bitmap.Dispose();

			if( result == false ) {
				return false;
			}

			return true;
		}

		internal void BindHandle()
		{
			// The texture is left bound for the drawing calls that follow.
			GlApi.BindTexture( (int)GLTarget.Texture2D, this.textureId );
		}

		internal void UploadSubImage()
		{
			if( this.pixelData == null ) {
				return;
			}

			int size = (int)GL.Bytes * Width * Height;

			// couldn't create...?
			if( size != this.pixelData.Length ) {
				return;
			}

			GlApi.BindTexture( (int)GLTarget.Texture2D, this.textureId );
			if( this.useMipmaps ) {
				int result = glu.Build2DMipmaps( (int)GLTarget.Texture2D, (int)GL.Rgba, Width, Height, (int)GL.Bgra, (int)GL.UnsignedByte, this.pixelData );
			}
			else {
				GlApi.TexSubImage2D( (int)GLTarget.Texture2D, 0, 0, 0, Width, Height, (int)GL.Bgra, (int)GL.UnsignedByte, this.pixelData );
			}
		}

		/// <summary></summary>
		[System.ComponentModel.Browsable( false )]
		public uint ID
		{
			get
			{
				return this.textureId;
			}
			set
			{
				this.textureId = value;
			}
		}
		/// <summary></summary>
		[System.ComponentModel.Browsable( false )]
		public int Width
		{
			get
			{
				// Throws when no bitmap is set, which affects UploadToGpu(), UploadSubImage and
				// UpdatePixels.
				return this.bitmap.Width;
			}
		}
		/// <summary></summary>
		[System.ComponentModel.Browsable( false )]
		public int Height
		{
			get
			{
				return this.bitmap.Height;
			}
		}
		/// <summary></summary>
		public TextureResolution Resoluton
		{
			get
			{
				return this.resolution;
			}
			set
			{
				if( this.resolution == value ) {
					return;
				}

				this.resolution = value;
				// Re-uploads at the new scale under the existing name; with no bitmap,
				// CreateGlTexture returns false but the change event is still raised.
				bool result = CreateGlTexture( this.textureId, this.bitmap, this.resolution );
				OnPropertyValueChanged( this, new System.EventArgs() );
			}
		}

		/// <summary></summary>
		[System.ComponentModel.Browsable( true ),
		System.ComponentModel.Description( "Bitmap used as texture" )]
		public Bitmap Bitmap
		{
			get
			{
				return this.bitmap;
			}
			set
			{
				if( this.bitmap == value ) {
					return;
				}
				// Only the reference changes and the event is raised; nothing is uploaded until
				// Validate or ReplaceBitmap runs.
				this.bitmap = value;
				OnPropertyValueChanged( this, new System.EventArgs() );
			}
		}
	}
}
