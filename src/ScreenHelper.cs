using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>Provides an API for retrieving extended attributes of a <see cref="Screen"/> class instance.</summary>
public sealed class ScreenHelper
{
 #region Declaration

 private sealed class ScreenLeftComparer : IComparer<Screen>
 {
  public int Compare(Screen m, Screen n)
  {
   Point mpt = m.Bounds.Location;
   Point npt = n.Bounds.Location;
   return mpt.X.CompareTo(npt.X);
  }
 }

 #endregion

 #region Construction

 public ScreenHelper()
 {
 }

 #endregion

 #region Static Method

 #region GetOverlappingScreens

 /// <summary>Given a Form object computes a read-only collection of the Screen objects that the Form spans along the x-axis, sorted in order of increasing x-values.</summary>
 public static ReadOnlyCollection<Screen> GetOverlappingScreens(Form form)
 {
  List<Screen> screenList = new List<Screen>();
  // With a single monitor the primary screen is returned without any overlap test.
  if (Screen.AllScreens.Length == 1)
   screenList.Add(Screen.PrimaryScreen);
  else
  {
   Screen[] screens = (Screen[])Screen.AllScreens.Clone();
   // Screens are sorted by left edge. The scans below take the first screen whose right edge
   // reaches the form's left, and the last screen whose left edge reaches the form's right.
   Array.Sort(screens, new ScreenLeftComparer());

   // this algorithm relies on the sorted screens

   int leftMost = 0;
   for (int n = 0; n < screens.Length; n++)
    if (form.Left <= screens[n].Bounds.Right) { leftMost = n; break; }

   // If no screen matches, the index stays 0, so at least screens[0] is included.
   int rightMost = 0;
   for (int n = screens.Length - 1; n >= 0; n--)
    if (form.Right >= screens[n].Bounds.Left) { rightMost = n; break; }

   // slice them out

   for (int n = leftMost; n <= rightMost; n++)
    screenList.Add(screens[n]);
  }

  return new ReadOnlyCollection<Screen>(screenList);
 }

 #endregion

 #region GetMostOverlappingScreen

 /// <summary>Given a Form object computes the Screen object that maximally intersects that object.</summary>
 public static Screen GetMostOverlappingScreen(Form form)
 {
  Screen bestScreen = null;
  float bestArea = 0;

  Screen[] screens = (Screen[])Screen.AllScreens.Clone();
  // Only x-axis intersections are considered.
  foreach (Screen screen in screens)
  {
   if (form.Left <= screen.Bounds.Right &&
    form.Right >= screen.Bounds.Left
    )
   {
    int l = Math.Max(form.Left, screen.Bounds.Left);
    int r = Math.Min(form.Right, screen.Bounds.Right);

    // This is the fraction of the form's width on the screen; for example, 300 px out of 600 is
    // 0.5. A tie keeps the earlier screen.
    float area = (float)(r - l) / form.Width;
    if (area > bestArea)
    {
     bestArea = area;
     bestScreen = screen;
    }
   }
  }
  return bestScreen;
 }

 #endregion

 #endregion
};
