// The app's resource ids, as the Android build generates them from the Resources folder.
namespace Salad
{
	public partial class Resource
	{
		public partial class Drawable
		{
			public const int icon = 0x7f020000;
		}

		public partial class String
		{
			public const int ApplicationName = 0x7f030000;
			public const int reminder_title = 0x7f030001;
			public const int reminder_message_0 = 0x7f030002;
			public const int reminder_message_1 = 0x7f030003;
			public const int reminder_message_2 = 0x7f030004;
			public const int reminder_message_3 = 0x7f030005;
			public const int reminder_message_4 = 0x7f030006;
			public const int reminder_message_5 = 0x7f030007;
		}

		public partial class Style
		{
			public const int Theme_NoTitleBar = 0x7f040000;
		}
	}
}
