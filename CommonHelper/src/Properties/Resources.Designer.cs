namespace CommonHelper.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new global::System.Resources.ResourceManager("CommonHelper.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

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

		internal static string ButtonCancel
		{
			get
			{
				return ResourceManager.GetString("ButtonCancel", resourceCulture);
			}
		}

		internal static string Error
		{
			get
			{
				return ResourceManager.GetString("Error", resourceCulture);
			}
		}

		internal static string PasswordDialog_ConfirmPassword_Warning
		{
			get
			{
				return ResourceManager.GetString("PasswordDialog_ConfirmPassword_Warning", resourceCulture);
			}
		}

		internal static string PasswordDialog_LabelPassword
		{
			get
			{
				return ResourceManager.GetString("PasswordDialog_LabelPassword", resourceCulture);
			}
		}

		internal static string PasswordDialog_LabelRepPassword
		{
			get
			{
				return ResourceManager.GetString("PasswordDialog_LabelRepPassword", resourceCulture);
			}
		}

		internal static string PasswordDialog_Title
		{
			get
			{
				return ResourceManager.GetString("PasswordDialog_Title", resourceCulture);
			}
		}
	}
}
