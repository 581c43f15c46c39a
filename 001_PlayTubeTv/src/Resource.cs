/*
 * Refreshes Android resource ID values once, before Resource is first used.
 */
namespace PlayTubeTv
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.0.0.73")]
	public partial class Resource
	{
		static Resource()
		{
					Android.Runtime.ResourceIdManager.UpdateIdValues ();
		}

	}
}
