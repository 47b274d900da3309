// STAND-IN: not DevExpress. Skins, look and feel and shared enums; there are no skins here, so the
// calls change nothing.
namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register() { }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static readonly UserLookAndFeel Default = new UserLookAndFeel();

        public void SetSkinStyle(string skinName) { }
    }
}

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
}
