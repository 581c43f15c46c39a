#pragma warning disable 1591

namespace PlayTubeTv
{
	public partial class Resource
	{
		
		public partial class Drawable
		{
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public class Font
		{	
			// aapt resource value: 0x7f070003
			public const int playtube=2131296259;
			public const int p_sans_bold=2131296256;
			public const int p_sans_medium = 2131296257;
			public const int p_sans_regular=2131296258;
			static Font()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Font()
			{
			}
		}
	}
}
#pragma warning restore 1591
