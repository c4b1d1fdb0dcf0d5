// Stand-in for the MaterialSkin library, which NuGet does not serve here: only the types that
// QuaviZo declares, as plain Windows Forms controls with nothing of their own.
namespace MaterialSkin
{
    public class MaterialSkinManager
    {
    }
}

namespace MaterialSkin.Controls
{
    public class MaterialLabel : System.Windows.Forms.Label
    {
    }

    public class MaterialCard : System.Windows.Forms.Panel
    {
    }

    public class MaterialSwitch : System.Windows.Forms.CheckBox
    {
    }
}
