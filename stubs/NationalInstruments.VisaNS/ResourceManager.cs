// Stand-in for NationalInstruments.VisaNS (NI VISA .NET API): the resource manager.
// It lists the simulated boards of the IOBOARD_SIM setting (see Simulation/SimBoardRegistry.cs).
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using NationalInstruments.VisaNS.Simulation;

namespace NationalInstruments.VisaNS
{
    public class ResourceManager
    {
        private static ResourceManager local = new ResourceManager();

        private ResourceManager()
        {
        }

        public static ResourceManager GetLocalManager()
        {
            return local;
        }

        /// <summary>
        /// Resource names matching a VISA regular expression: '?' is any one character, '*' and '+'
        /// repeat the preceding character or group (0+ / 1+ times), [list], [^list], (exp) and exp|exp
        /// as in VISA; the match is on the whole name and ignores case.
        /// </summary>
        public string[] FindResources(string expression)
        {
            Regex regex = new Regex("^(?:" + VisaToRegex(expression) + ")$", RegexOptions.IgnoreCase);
            List<string> found = new List<string>();
            foreach (string name in SimBoardRegistry.ResourceNames())
            {
                if (regex.IsMatch(name))
                    found.Add(name);
            }
            if (found.Count == 0)
                throw new VisaException(VisaStatusCode.ErrorResourceNotFound, "No resource matches " + expression);
            return found.ToArray();
        }

        private static string VisaToRegex(string expression)
        {
            StringBuilder sb = new StringBuilder();
            bool inList = false;
            foreach (char c in expression)
            {
                if (inList)
                {
                    if (c == ']') inList = false;
                    sb.Append(c == '\\' ? "\\\\" : c.ToString());
                    continue;
                }
                switch (c)
                {
                    case '?': sb.Append('.'); break;
                    case '*':
                    case '+':
                    case '|':
                    case '(':
                    case ')': sb.Append(c); break;
                    case '[': inList = true; sb.Append(c); break;
                    default: sb.Append(Regex.Escape(c.ToString())); break;
                }
            }
            return sb.ToString();
        }
    }
}
