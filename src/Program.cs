using System;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using AlliedVisionTech.UniControlNet;


/// <summary>
/// This class has its main function at launch time.
/// </summary>
static class Program
{
    /// <summary>
    /// This is the main function that is executed at launch time.
    /// </summary>
    [STAThread]
    static void Main()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        // Tooltip defaults are set before any form is created, so every tooltip picks them up.
        ToolTipDefaults.SetIsBalloon(false);

        // General parameters 
        ToolTipDefaults.SetToolTipIcon(ToolTipIcon.Info);
        ToolTipDefaults.SetToolTipTitle("GARVIDEX UniCam.NET+");

        // The log file is set up before the main form runs, so its trace output goes into the log.
        ParseCmdLine();

        Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(HandleException);
        // CatchException sends UI thread exceptions to HandleException instead of AppDomain's
        // unhandled-exception event.
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledException);

        try
        {
            handle = new MainForm();
            Application.Run(handle);
        }
        finally
        {
            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(UnhandledException);
            Application.ThreadException -= new System.Threading.ThreadExceptionEventHandler(HandleException);
        }
    }

    /// <summary>
    /// Handle an exception event from the thread.
    /// </summary>
    /// <param name="sender">The object which generates the exception.</param>
    /// <param name="e">Exception content.</param>
    private static void HandleException(object sender, System.Threading.ThreadExceptionEventArgs e)
    {
        Trace.WriteLine(e.Exception.ToString());
        bool throwIt = true;
        if (e.Exception is UniControlException)
        {
            UniControlException uce = (UniControlException)e.Exception;
            // The SDK throws objects which have a causing camera index
            if (uce.CameraId != 0)
            {
                handle.HandleCameraException(uce);
                throwIt = false;
            }
        }
        if (throwIt)
            throw e.Exception;
    }

    /// <summary>
    /// Handle an exception event from the main thread.
    /// </summary>
    /// <param name="sender">The application what generates the exception.</param>
    /// <param name="e">Exception content.</param>
    private static void UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        Trace.WriteLine(e.ExceptionObject.ToString());
        // Rethrowing keeps the default termination behaviour after the exception has been logged.
        throw (Exception)e.ExceptionObject;
    }

    /// <summary>
    /// Get the product name from the assembly name, with underscores replaced by blanks.
    /// </summary>
    /// <returns>A string containing the name.</returns>
    public static string GetProductName()
    {
        // Get information from the Assembly.
        System.Reflection.Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();

        // Get the product name
        string prodName = thisExe.GetName().Name;

        // Only underscores change, so an assembly named A_B becomes "A B".
        return prodName.Replace('_', ' ');
    } 

    /// <summary>
    /// Define a routine for getting the AssemblyVersion. 
    /// From this information we extract the major, minor 
    /// and build version numbers and construct a string.
    /// </summary>
    /// <returns>A string containing the version.</returns>
    public static string GetVersionString()
    {
        // Get information from the Assembly.
        System.Reflection.Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();

        // Extract the version information
        Version ver = thisExe.GetName().Version;

        // Get the version 
        return ver.Major + "." + ver.Minor + "." + ver.Build;
    } 

    /// <summary>
    /// Try to find out if the logging command is there, and if so
    /// check out if there is a filename. If so then open this file
    /// and let the trace class know that this is the file for logging.
    /// </summary>
    private static void ParseCmdLine()
    {
        string fileName = null;
        // Splitting on blanks means a quoted log path that contains spaces is cut at its first
        // space. The loop starts at 1 to skip the program path.
        string[] parts = System.Environment.CommandLine.Split(new char[] { ' ', '\t' });
        for (int i = 1; i < parts.Length; i++)
        {
            if (parts[i].Length >= 2)
            {
                if (parts[i][0] == '/' || parts[i][0] == '-')
                {
                    // Any option whose second character is L or l, such as "/log", takes the next
                    // word as the file name; the last such option wins.
                    if (Char.ToUpper(parts[i][1]) == 'L')
                    {
                        if (i + 1 < parts.Length)
                        {
                            fileName = parts[i + 1];
                            i++;
                        }
                    }
                }
            }
        }
        if (!String.IsNullOrEmpty(fileName))
        {
            try
            {
                // Creating the file first truncates an old log and surfaces IO errors here, before
                // the listener takes the file.
                System.IO.FileStream fs = System.IO.File.Create(fileName);
                fs.Dispose();
                Trace.Listeners.Add(new TextWriterTraceListener(fileName));
                Trace.AutoFlush = true;
            }
            catch (Exception ex)
            {
                // Any error creating the file, such as access being denied or an invalid path,
                // disables logging.
                System.Windows.Forms.MessageBox.Show("Cannot create logfile " + fileName + ": " + ex.Message + " ... disabled logging", "Logfile error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                fileName = null;
            }
        }
    }

    #region private variables
    // Main form instance used in main function.
    private static MainForm handle;
    #endregion
}
