using System;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The <c>HardwareKeyValidator</c> class provides verfication of the license key.
/// </summary>
public sealed class HardwareKeyValidator
{
    #region Attributes

    /// <summary>
    /// Static and filled only once, so every instance shares the same activation-name-to-GUID
    /// table.
    /// </summary>
    private static Dictionary<string, Guid> _objectActivations = null;
    private Dictionary<string, string> _activationCodes = new Dictionary<String, String>();


    #endregion

    #region Constructors

    /// <summary>
    /// Static constructor for class <c>HardwareKeyValidator</c>.
    /// </summary>
    static HardwareKeyValidator()
    {}

    /// <summary>
    /// Constructor for <c>HardwareKeyValidator</c>.
    /// </summary>
    public HardwareKeyValidator()
    {
        // The GUID table must exist before ValidateKey runs, because ValidateKey indexes it
        // directly.
        InitializeObjectActivations();
        InitializeActivationCodes();
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Check whether the activation passed in <paramref name="activation"/> is valid.
    /// </summary>
    /// <param name="activation">Activation for this object.</param>
    /// <returns> <c>true</c> if the activation exists and is valid in the activation file; <c>false</c> if it isn't</returns>
    public bool ValidateKey(string activation)
    {
        // A name must appear both in the built-in table and in the XML file. Missing from either
        // means not activated.
        if (!_objectActivations.ContainsKey(activation))
        {
            Trace.WriteLine(GetType().Name + " - " + GetHashCode() + " - " + MethodBase.GetCurrentMethod().Name + " - Couldn't find activation " + activation + " in the activation GUID dictionary.");
            return false;
        }

        if (!_activationCodes.ContainsKey(activation))
        {
            Trace.WriteLine(GetType().Name + " - " + GetHashCode() + " - " + MethodBase.GetCurrentMethod().Name + " - Activation code for activation " + activation + " could not be found.");
            return false;
        }
        else
        {
            bool activated = false;
            //Retrieving the stored key for the activation code
            Guid activationGuid = _objectActivations[activation];
            string key = _activationCodes[activation];

            // The key only needs to match one adapter. Adapters are tried in the order the system
            // lists them, and the loop stops at the first match.
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                PhysicalAddress physicalAddress = networkInterface.GetPhysicalAddress();

                if (physicalAddress != null)
                {
                    activated = ValidatePhysicalAddressKey(physicalAddress, activationGuid, key);
                    if (activated)
                    {
                        break;
                    }
                }
            }

            if (!activated)
            {
                Trace.WriteLine(GetType().Name + " - " + GetHashCode() + " - " + MethodBase.GetCurrentMethod().Name + " - There was not interface matching the activation key for activation " + activation + ".");
            }

            return activated;
        }
    }

    #endregion

    #region Initialization

    private static void InitializeObjectActivations()
    {
        if (_objectActivations == null)
        {
            _objectActivations = new Dictionary<string, Guid>();

            _objectActivations["C500"] = new Guid("DE3A40B1-3519-4821-B5A4-09093FAE5F26");
            _objectActivations["C600"] = new Guid("2C9993AB-FE53-401C-8B4C-EC961443421B");
            _objectActivations["C3P"] = new Guid("2649DEA6-4B31-4917-845E-3137BD62E528");
            _objectActivations["SCALE_FACTOR"] = new Guid("333B8560-09C9-4cf3-A87E-A8D2E46B318A");
            _objectActivations["DIR_OFFSET"] = new Guid("444D4E00-FBA5-11DE-9B70-455B55D89593");
        }
    }


    /// <summary>
    /// Method for parsing the activation codes from the XML file. If the file isn't available, empty; or with the default
    /// name; or at the default location, will return immediately and only be able to use the standard format.
    /// </summary>
    private void InitializeActivationCodes()
    {
        // Read the whole XML file from the current directory
        String filePath = Environment.CurrentDirectory + "\\uni_transform.xml";
        // Falls back to the directory in the environment variable. If that variable is unset, the
        // path becomes just the file name after a backslash, and the load below fails into the
        // catch.
        if (!File.Exists(filePath))
        {
                // Get the installation directory stored in an environment variable instead
            filePath = Environment.GetEnvironmentVariable("ALLIEDVISION_UNITRANSFORM_ROOT") + "\\uni_transform.xml";
        }

        try
        {
            XmlDocument doc = new XmlDocument();
            // No resolver is set, so external DTDs and entities referenced by the file are not
            // fetched.
            doc.XmlResolver = null;
            doc.Load(filePath);

            // Iterate through activation nodes
            XmlNodeList nodeList = doc.GetElementsByTagName("Activation");

            foreach (XmlNode node in nodeList)
            {
                String activation = null;
                String code = null;

                // Get the activation and the code
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (childNode.Name == "Name")
                    {
                        activation = childNode.InnerText;
                    }
                    else if (childNode.Name == "Code")
                    {
                        code = childNode.InnerText;
                    }
                }

                // Store away data for this activation
                if (!String.IsNullOrEmpty(activation) && !String.IsNullOrEmpty(code))
                {
                    _activationCodes[activation] = code;
                }
            }
        }
        catch (Exception e)
        {
            Trace.WriteLine(GetType().Name + " - " + GetHashCode() + " - " + MethodBase.GetCurrentMethod().Name + " - Reading XML document failed: " + e.ToString());
            // Any read or parse failure leaves no codes at all, so every ValidateKey call then
            // returns false rather than working from a partly read file.
            _activationCodes.Clear();
        }
    }
    #endregion

    #region Private methods

    /// <summary>
    /// The comparison is case-sensitive against uppercase hex without dashes, so keys in the file
    /// must use that exact form.
    /// </summary>
    private bool ValidatePhysicalAddressKey(PhysicalAddress address, Guid guid, string key)
    {
        ASCIIEncoding enc = new ASCIIEncoding();
        HMACMD5 HMACprovider = new HMACMD5();

        //Setup the Uid
        const string endPart = "0519-4821-B5A4-09093FAE5F26";

        string guidString = "{" + guid.ToString().ToUpper() + "-" + endPart + "}";
        byte[] guidPart = enc.GetBytes(guidString);
        HMACprovider.Key = guidPart;

        // Setup first part
        //Convert MAC to string
        string textMAC = BitConverter.ToString(address.GetAddressBytes()).Replace("-", string.Empty);
        // For example, a 6-byte address 001122AABBCC becomes "000000001122AABBCC-": padded to 16
        // hex digits, prefixed with "00" and followed by a dash.
        textMAC = "00" + textMAC.ToUpper().PadLeft(16, '0') + "-";
        byte[] firstPart = enc.GetBytes(textMAC);

        //Create HashValue
        byte[] hashValue = HMACprovider.ComputeHash(firstPart);
        string hashString = BitConverter.ToString(hashValue).Replace("-", string.Empty);

        return hashString.Equals(key);
    }
    #endregion
}
