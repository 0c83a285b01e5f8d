namespace PelvaTra.AvatarSdk.Core
{
	public static class DllHelperCore
	{
		#if UNITY_EDITOR
		public const string dll = "AvatarSdk3.bundle";
		#elif UNITY_IPHONE
		public const string dll = "AvatarSdk3.bundle";
		#elif UNITY_ANDROID
        public const string dll = "AvatarSdk3.bundle";
		#elif UNITY_TIZEN
        public const string dll = "AvatarSdk3.bundle";
		#else
        public const string dll = "IS_NOT_SUPPORTED_ON_THIS_PLATFORM_YET";
		#endif
	}
}
