/*
 * Declares two int-backed enums: six on-screen banner anchors and a three-value gender setting.
 */
namespace GoogleMobileAds.Api {
    public enum AdPosition : int {
        
        // Fields
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
    }

    public enum Gender : int {
        
        // Fields
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
