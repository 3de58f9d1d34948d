using System.Collections.Generic;

namespace JalvaNex
{
    /// <summary>
    /// The names of a camera's registers and their addresses. An address registered under two
    /// names is found by either name and gives back the name registered last.
    /// </summary>
    internal sealed class RegisterMap
    {
        private Dictionary<string, uint> addresses = new Dictionary<string, uint>();
        private Dictionary<uint, string> names = new Dictionary<uint, string>();

        public void AddRegister(string name, uint address)
        {
            addresses[name] = address;
            names[address] = name;
        }

        /// <summary>The name of the register at the address, or null for an unnamed address.</summary>
        public string GetRegisterName(uint address)
        {
            string name;
            return names.TryGetValue(address, out name) ? name : null;
        }

        /// <summary>The address of the named register.</summary>
        public uint GetRegisterAddress(string name)
        {
            return addresses[name];
        }

        /// <summary>All register names.</summary>
        public string[] GetRegisterNames()
        {
            return new List<string>(addresses.Keys).ToArray();
        }
    }
}
