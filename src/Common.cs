/// <summary>
/// Stores a rectangle as four edge coordinates with size helpers, and provides a control base whose
/// design-mode check climbs the parent chain.
/// </summary>
internal struct ControlBounds
{
	public int left;
	public int top;
	public int right;
	public int bottom;
	public IntPoint ToPoint()
	{
		return new IntPoint(this.left, this.top);
	}
	/// <summary>
	/// Moves the rectangle and keeps its size. For example, with left 10 and right 30, moving to X
	/// 50 gives right = 30 - (10 - 50) = 70, so the width stays 20.
	/// </summary>
	public void SetLocation(IntPoint p)
	{
		this.right -= this.left - p.X;
		this.bottom -= this.top - p.Y;
		this.left = p.X;
		this.top = p.Y;
	}
	/// <summary>
	/// Abs makes bounds whose right edge lies left of the left edge still report a positive width.
	/// </summary>
	internal uint GetWidth()
	{
		return (uint)System.Math.Abs(this.right - this.left);
	}
	internal void SetWidth(uint width)
	{
		this.right = this.left + (int)width;
	}
	internal uint GetHeight()
	{
		return (uint)System.Math.Abs(this.bottom - this.top);
	}
	internal void SetHeight(uint height)
	{
		this.bottom = this.top + (int)height;
	}
	public override string ToString()
	{
		return left.ToString() + " : " + top.ToString() + " : " + right.ToString() + " : " + bottom.ToString();
	}
}
public class DesignModeAwareControl : System.Windows.Forms.Control
{
	public DesignModeAwareControl()
	{
	}
	public bool IsInDesignMode()
	{
		return IsInDesignModeOf(this);
	}
	/// <summary>
	/// Returns true as soon as the control or any ancestor has a site in design mode; a null
	/// control gives false. The Site getter is reached by reflection on the runtime type.
	/// </summary>
	public static bool IsInDesignModeOf(System.Windows.Forms.Control control)
	{
		while (control != null)
		{
			System.Reflection.PropertyInfo property_info = control.GetType().GetProperty("Site");
			if (property_info != null)
			{
				System.ComponentModel.ISite site = property_info.GetGetMethod().Invoke(control, new object[] { }) as System.ComponentModel.ISite;
				if (site != null)
				{
					if (site.DesignMode)
					{
						return true;
					}
				}
			}
			control = control.Parent;
		}
		return false;
	}
}
