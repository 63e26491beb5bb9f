namespace TALVALIX
{
	/// <summary>
	/// Strongly typed access to the status monitoring images.
	/// </summary>
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Status_Monitoring_Images
	{
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		private static System.Drawing.Bitmap ____monitoring_locked = null;
		
		private static System.Drawing.Bitmap ____options = null;
		
		private static System.Drawing.Bitmap ____play = null;
		
		private static System.Drawing.Bitmap ____stop = null;
		
		/// <summary>
		/// Empty constructor.
		/// </summary>
		
		internal Status_Monitoring_Images()
		{
		}
		
		/// <summary>
		/// Returns the cached ResourceManager instance used by this class.
		/// </summary>
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if ((object.ReferenceEquals(resourceMan, null))) 
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TALVALIX.Status_Monitoring_Images", typeof(Status_Monitoring_Images).Assembly);
					resourceMan = temp;
				}

				return resourceMan;
			}
		}
		
		/// <summary>
		/// Overrides the current thread's CurrentUICulture property for all resource lookups using this strongly typed resource class.
		/// </summary>
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture 
		{
			get 
			{
				return resourceCulture;
			}
			
			set 
			{
				resourceCulture = value;
			}
		}
		
		/// <summary>
		/// Looks up a cached resource of type System.Drawing.Bitmap.
		/// </summary>
		
		internal static System.Drawing.Bitmap monitoring_locked
		{
			get
			{
				if (____monitoring_locked is object) 
				{
					return ____monitoring_locked;
				}

				object obj = ResourceManager.GetObject("monitoring_locked", resourceCulture);
				____monitoring_locked = ((System.Drawing.Bitmap)(obj));
				return ____monitoring_locked;
			}
		}
		
		/// <summary>
		/// Looks up a cached resource of type System.Drawing.Bitmap.
		/// </summary>
		
		internal static System.Drawing.Bitmap options
		{
			get
			{
				if (____options != null)
                {
                    return ____options;
                }
				
				object obj = ResourceManager.GetObject("options", resourceCulture);
				____options = ((System.Drawing.Bitmap)(obj));
				return ____options;
			}
		}
		
		/// <summary>
		/// Looks up a cached resource of type System.Drawing.Bitmap.
		/// </summary>
		
		internal static System.Drawing.Bitmap PlayImage
		{
			get
			{
				if (____play != null)
                {
                    return ____play;
                }
				
				object obj = ResourceManager.GetObject("play", resourceCulture);
				____play = ((System.Drawing.Bitmap)(obj));
				return ____play;
			}
		}
		
		/// <summary>
		/// Looks up a cached resource of type System.Drawing.Bitmap.
		/// </summary>
		
		internal static System.Drawing.Bitmap StopImage
		{
			get
			{
				if (____stop != null)
                {
                    return ____stop;
                }
				
				object obj = ResourceManager.GetObject("stop", resourceCulture);
				____stop = ((System.Drawing.Bitmap)(obj));
				return ____stop;
			}
		}
		
		/// <summary>
		/// Releases the cached images.
		/// </summary>
		
		internal static void Dispose()
		{
			if (____monitoring_locked is object)
			{
				____monitoring_locked.Dispose();
				____monitoring_locked = null;
			}
			if (____options is object)
			{
				____options.Dispose();
				____options = null;
			}
			if (____play is object)
			{
				____play.Dispose();
				____play = null;
			}
			if (____stop is object)
			{
				____stop.Dispose();
				____stop = null;
			}
		}
	}
}
