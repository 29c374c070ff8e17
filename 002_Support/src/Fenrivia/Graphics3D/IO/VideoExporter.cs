/*
 * Keeps one shared video writer and stream in static fields. Open creates both from the file name,
 * frame rate and first frame. AddVideoFrame appends only while both exist. Close closes the writer
 * and nulls both fields, so a later Open starts fresh.
 */
namespace Fenrivia.Graphics3D.IO
{
	using System.Drawing;
	public class VideoExporter
	{
	    public VideoExporter()
	    {
	    }
	    internal static Support.VideoWriter videoWriter = null;
        internal static Support.VideoStream videoStream = null;
        public static void Open(string fileName, Bitmap firstFrame, int frameRate)
        {
			videoWriter=new Support.VideoWriter(fileName,Support.Graphics3DManifestLoader.GetInt32(56837)!=0);
			videoStream=videoWriter.AddVideoStream(Support.Graphics3DManifestLoader.GetInt32(56841)!=0,frameRate,firstFrame);
        }
        public static void AddVideoFrame(Bitmap frame)
        {
	        if(videoWriter!=null) if(videoStream!=null) videoStream.AddFrame(frame);
        }
        public static void Close()
        {
	        if(videoWriter!=null) videoWriter.Close();
	        videoWriter=null;
	        videoStream=null;
        }

    }
}
