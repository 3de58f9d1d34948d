using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// This is a set of avaliable static var members which allow the user to construct a ToolTip that will be used in 
///  assembling the gui front end for the interface.
/// 
/// <example>
/// An example of how to interact with the static var class:
/// <code>
/// ToolTipDefaults.AutoPopDelay = 10000;
/// ToolTipDefaults.InitialDelay = 1000;
/// ToolTipDefaults.UseAnimation = false;
/// ToolTipDefaults.UseFading = false;
/// ToolTipDefaults.ShowAlways = true;
/// ToolTipDefaults.ToolTipIcon = ToolTipIcon.Info;
/// ToolTipDefaults.ToolTipTitle = @"Attention!";
/// ToolTipDefaults.ReshowDelay = 1500;
/// ToolTipDefaults.StripAmpersands = true;
/// ToolTipDefaults.IsBalloon = true;
///
/// ToolTip needSomeToolTips = ToolTipDefaults.CreateToolTip();
/// needSomeToolTips.SetToolTip(SomeControlWidget, "Hello ToolTip World!");
/// </code>
/// </example>
/// </summary>
public sealed class ToolTipDefaults
{
    /// <summary>
    /// Holds static defaults that every ToolTip made afterwards picks up; changing a field has no
    /// effect on tooltips already created.
    /// </summary>
    public ToolTipDefaults()
    {
    }

    ////////////////////////////////////////
    //Static Var Members
    public static int AutoPopDelay = -1;
    /// <summary>
    /// -1 means leave the ToolTip's own default in place.
    /// </summary>
    public static int InitialDelay = -1;
    public static bool IsBalloon = false;
    public static int ReshowDelay = -1;
    public static bool ShowAlways = false;
    public static bool StripAmpersands = false;
    public static ToolTipIcon ToolTipIcon = ToolTipIcon.None;
    public static string ToolTipTitle = null;
    public static bool UseAnimation = true;
    public static bool UseFading = true;

    /// <summary>
    /// Gets the AutoPopDelay value.
    /// </summary>
    public static int GetAutoPopDelay()
    {
        return AutoPopDelay;
    }

    public static void SetAutoPopDelay(int value)
    {
        AutoPopDelay = value;
    }

    /// <summary>
    /// Gets the InitialDelay value.
    /// </summary>
    public static int GetInitialDelay()
    {
        return InitialDelay;
    }

    public static void SetInitialDelay(int value)
    {
        InitialDelay = value;
    }

    /// <summary>
    /// Gets the IsBalloon value.
    /// </summary>
    public static bool GetIsBalloon()
    {
        return IsBalloon;
    }

    public static void SetIsBalloon(bool value)
    {
        IsBalloon = value;
    }

    /// <summary>
    /// Gets the ReshowDelay value.
    /// </summary>
    public static int GetReshowDelay()
    {
        return ReshowDelay;
    }

    public static void SetReshowDelay(int value)
    {
        ReshowDelay = value;
    }

    /// <summary>
    /// Gets the ShowAlways value.
    /// </summary>
    public static bool GetShowAlways()
    {
        return ShowAlways;
    }

    public static void SetShowAlways(bool value)
    {
        ShowAlways = value;
    }

    /// <summary>
    /// Gets the StripAmpersands value.
    /// </summary>
    public static bool GetStripAmpersands()
    {
        return StripAmpersands;
    }

    public static void SetStripAmpersands(bool value)
    {
        StripAmpersands = value;
    }

    /// <summary>
    /// Gets the ToolTipIcon value.
    /// </summary>
    public static ToolTipIcon GetToolTipIcon()
    {
        return ToolTipIcon;
    }

    public static void SetToolTipIcon(ToolTipIcon value)
    {
        ToolTipIcon = value;
    }

    /// <summary>
    /// Gets the ToolTipTitle value.
    /// </summary>
    public static string GetToolTipTitle()
    {
        return ToolTipTitle;
    }

    public static void SetToolTipTitle(string value)
    {
        ToolTipTitle = value;
    }

    /// <summary>
    /// Gets the UseAnimation value.
    /// </summary>
    public static bool GetUseAnimation()
    {
        return UseAnimation;
    }

    public static void SetUseAnimation(bool value)
    {
        UseAnimation = value;
    }

    /// <summary>
    /// Gets the UseFading value.
    /// </summary>
    public static bool GetUseFading()
    {
        return UseFading;
    }

    public static void SetUseFading(bool value)
    {
        UseFading = value;
    }

    /// <summary>
    /// Constructs a new default ToolTip, the system default values are repleced by the static var members availiable 
    ///   from this class.
    /// </summary>
    /// <returns>A newly constructed ToolTip object.</returns>
    public static ConfiguredToolTip CreateToolTip()
    {
        ConfiguredToolTip t = new ConfiguredToolTip();
        SetupToolTip(t);
        return t;
    }

    /// <summary>
    /// Constructs a new ToolTip, the system default values are repleced by the static var members availiable 
    ///   from this class.
    /// </summary>
    /// <param name="container">The container of the ToolTip.</param>
    /// <returns>A newly constructed ToolTip object.</returns>
    public static ConfiguredToolTip CreateToolTip(IContainer container)
    {
        ConfiguredToolTip t = new ConfiguredToolTip(container);
        SetupToolTip(t);
        return t;
    }

    /// <summary>
    /// Only values that differ from their sentinel are copied, so -1, false, None, null or true
    /// leave the ToolTip's own setting alone. Because of this the defaults can switch IsBalloon,
    /// ShowAlways and StripAmpersands on but never off, and UseAnimation and UseFading off but
    /// never on.
    /// </summary>
    private static void SetupToolTip(ConfiguredToolTip tooltip)
    {
        if (AutoPopDelay != -1)
        {
            tooltip.AutoPopDelay = AutoPopDelay;
        }
        if (InitialDelay != -1)
        {
            tooltip.InitialDelay = InitialDelay;
        }
        if (IsBalloon)
        {
            tooltip.IsBalloon = IsBalloon;
        }
        if (ReshowDelay != -1)
        {
            tooltip.ReshowDelay = ReshowDelay;
        }
        if (ShowAlways)
        {
            tooltip.ShowAlways = ShowAlways;
        }
        if (StripAmpersands)
        {
            tooltip.StripAmpersands = StripAmpersands;
        }
        if (ToolTipIcon != ToolTipIcon.None)
        {
            tooltip.ToolTipIcon = ToolTipIcon;
        }
        if (ToolTipTitle != null)
        {
            tooltip.ToolTipTitle = ToolTipTitle;
        }
        if (!UseAnimation)
        {
            tooltip.UseAnimation = UseAnimation;
        }
        if (!UseFading)
        {
            tooltip.UseFading = UseFading;
        }
    }
}
