namespace Fenrivia.Graphics3D.Shaders
{
    using System;
	using global::Graphics3D.OpenGL;
    /// <summary>
    /// Helper class that allows the easy loading of GLSL Shader from strings.
    /// </summary>
    public class Shader
    {
		   internal const uint FormatVersion=1u;
		   /// <summary>
		   /// Constructor to create a new Shader Object
		   /// </summary>
		   public Shader()
		   {
			    // Virtual methods called from here run the derived overrides before the derived
			    // constructor body has run.
			    InitializeProgram();
		   }
		   /// <summary>
		   /// Returns the vertex shader source
		   /// </summary>
		    /// <returns>string containing the shader code</returns>
		    public virtual string VertexShaderSource()
		    {
		        return "";
		    }
		   /// <summary>
		   /// Returns the fragment shader source
		   /// </summary>
		   /// <returns>string containing the shader code</returns>
		    public virtual string FragmentShaderSource()
		    {
		        return "";
		    }

		   /// <summary>
		   /// Program handle; stays at the looked-up default when shader objects are unsupported.
		   /// </summary>
		   protected int m_id;		
		   /// <summary>
		   /// Initializes the shader.
		   /// </summary>
		   internal void InitializeProgram()
		   {
		   m_id=Support.Graphics3DManifestLoader.GetInt32(56845);
		   // Without shader object support the program is never created and ID keeps the default
		   // value.
		   if(!Support.FeatureFlags.HasShaderObjects) return;

		   //create a new program and two shaders
		   m_id=GlApi.CreateProgramObjectARB();
		   int vertexShader=Support.Graphics3DManifestLoader.GetInt32(56849);
		   // An empty source skips that stage entirely, so a subclass may supply only one of the
		   // two shaders.
		   if(VertexShaderSource().Length>Support.Graphics3DManifestLoader.GetInt32(56853))
		   {
				//create the shader
				vertexShader=GlApi.CreateShaderObjectARB(Support.Graphics3DManifestLoader.GetInt32(56857));
		        
				//now compile the shader
				string[] vertexSource=null;	
				vertexSource=new string[Support.Graphics3DManifestLoader.GetInt32(56861)];
				vertexSource[Support.Graphics3DManifestLoader.GetInt32(56865)]=VertexShaderSource();
				GlApi.ShaderSourceARB(vertexShader,Support.Graphics3DManifestLoader.GetInt32(56869),vertexSource,null);
				GlApi.CompileShaderARB(vertexShader);
				GlApi.AttachObjectARB(m_id,vertexShader);
				// OpenGL defers deleting an attached shader until it is detached, so the program
				// keeps it for linking.
				GlApi.DeleteObjectARB(vertexShader);
		   }
		   //no need for geometry shader
		   int fragmentShader=Support.Graphics3DManifestLoader.GetInt32(56873);
		   // Same pattern as the vertex stage, using the fragment source.
		   if(FragmentShaderSource().Length>Support.Graphics3DManifestLoader.GetInt32(56877))
		   {
				//now create the fragment shader
				fragmentShader=GlApi.CreateShaderObjectARB(Support.Graphics3DManifestLoader.GetInt32(56881));
				//compile
				string[] test2=null;
				test2=new string[Support.Graphics3DManifestLoader.GetInt32(56885)];
				test2[Support.Graphics3DManifestLoader.GetInt32(56889)]=FragmentShaderSource();
				GlApi.ShaderSourceARB(fragmentShader,Support.Graphics3DManifestLoader.GetInt32(56893),test2,null);
				GlApi.CompileShaderARB(fragmentShader);
				GlApi.AttachObjectARB(m_id,fragmentShader);
				GlApi.DeleteObjectARB(fragmentShader);
		   }
		   //link the program
		   GlApi.LinkProgramARB(m_id);
		   //get handles to our variables
		   GetVariableHandles();
		   //set the default values
		   SetVariableValuesToDefaults();
		   }
		    /// <summary>
		    /// Get the handle of each variables when the shader gets initialized
		    /// </summary>
		    protected virtual void GetVariableHandles()
		    {
		        
		    }
		    /// <summary>
		    /// Sets all the shader parameters to default values
		    /// </summary>
		    protected virtual void SetVariableValuesToDefaults()
		    {
		    // With no program, the current program is reset so later drawing does not use a
		    // previous shader's state.
		    if(ID==0)
			{
			if(Support.FeatureFlags.HasShaderPrograms)
				GlApi.UseProgramObjectARB(Support.Graphics3DManifestLoader.GetInt32(56897));
			return;
			}
	       // Binds and then unbinds, so default values are applied without leaving this program
	       // active.
	       Select(ID);
	       End();
		    }
		   /// <summary>
		   /// Destroys this shader
		   /// </summary>
		   public void Destroy()
		   {
			    //out with the old
			    DeleteShader(m_id);
			    // Reset after deletion so Begin no longer selects the released handle.
			    m_id=Support.Graphics3DManifestLoader.GetInt32(56901);
		   }
		   /// <summary>
		   /// Allows you to switch the shader on
		   /// </summary>
		   public void Begin()
		   {
			    //if shader is supported
			    if(Support.FeatureFlags.HasShaderPrograms)
			    {
				    //and we've got an id
				    if(ID!=0) 
				    {
					    // Skipped when ID is zero, so a shader that was never created leaves the
					    // current program unchanged.
					    Select(ID);
				    }
			    }
		   }
		   /// <summary>
		   /// Allows you to switch the shader of
		   /// </summary>
		   public void End()
		   {
			    //if shader is supported
			    if(Support.FeatureFlags.HasShaderPrograms)
			    {
				    GlApi.UseProgramObjectARB(Support.Graphics3DManifestLoader.GetInt32(56905));
			    }
		   }
		    /// <summary>
		    /// Select a shader
		    /// </summary>
		    /// <param name="shaderHandle">Handler of the shader</param>
		    protected void Select(int shaderHandle)
		    {   
			    if(Support.FeatureFlags.HasShaderPrograms)
			    {
				    GlApi.UseProgramObjectARB(shaderHandle);
			    }
		    }
		    /// <summary>
		    /// Delete a shader
		    /// </summary>
		    /// <param name="shaderHandle">Handler of the shader</param>
		    protected static void DeleteShader(int shaderHandle)
		    {
			    if(Support.FeatureFlags.HasShaderPrograms)
			    {
				    GlApi.DeleteObjectARB(shaderHandle);
			    }
		    }
		   /// <summary>
		   /// Gets the info from the compiler
		   /// </summary>
		   /// <param name="handle">handle of the shader</param>
		   internal void ReportShaderLog(int handle)
		   {
		   int[] compiled=new int[Support.Graphics3DManifestLoader.GetInt32(56909)];
		   int pLength=Support.Graphics3DManifestLoader.GetInt32(56913);
		   GlApi.GetShaderiv(handle,Support.Graphics3DManifestLoader.GetInt32(56917),compiled);
		   if(compiled[Support.Graphics3DManifestLoader.GetInt32(56921)]>Support.Graphics3DManifestLoader.GetInt32(56925)) { int logSize=compiled[Support.Graphics3DManifestLoader.GetInt32(56929)]; GlApi.GetShaderInfoLog(handle,logSize,ref pLength,new System.Text.StringBuilder(logSize)); }
		   }
		    /// <summary>
		    /// Get the ID handle of the shader, or 0 if the shader was not created.
		    /// </summary>
		    public int ID
		    {
		      get
		      {
		         return m_id;
		      }
		    }
		    /// <summary>
		    /// Saves the base of an object that inherits from the shader class
		    /// </summary>
		    /// <param name="bw">Binary file writer</param>
		    public virtual void Save(System.IO.BinaryWriter bw)
		    {
		        // Save and Restore use the same block tag, so the two must stay paired.
		        SaveBlock sb = new SaveBlock(bw, (uint)Support.Graphics3DManifestLoader.GetInt32(56933), Support.Graphics3DManifestLoaderAlt.GetString(17022));
		        sb.SaveFooter(bw);
		    }
		    /// <summary>
		    /// Loads the base of an object that inherits from the shader class
		    /// </summary>
		    /// <param name="br">Binary file reader</param>
		    public virtual void Restore(System.IO.BinaryReader br)
		    {
		        RestoreBlock rb = new RestoreBlock(br, (uint)Support.Graphics3DManifestLoader.GetInt32(56937), Support.Graphics3DManifestLoaderAlt.GetString(17022));
		        rb.RestoreFooter(br);
		    }
	}
}
