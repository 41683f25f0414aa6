/*
 * Target platforms: Windows Phone 7 and Windows 8 with emulator variants, plus two Android stores.
 */
namespace Wombat {
    public enum PlatformType {       
        WindowsPhone7,
        WindowsPhone7Emulator,
        Windows8,
        Windows8Emulator,
        AndroidAmazon,
        AndroidGooglePlay,
    }
}
