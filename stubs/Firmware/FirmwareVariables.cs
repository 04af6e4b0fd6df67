// Stand-in for the machine's UEFI firmware variables, which a BIOS setup reads from the device:
// serves BootOrder and each Boot#### (type and description) from a text file of Name=Value lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Firmware
{
    public class FirmwareVariables
    {
        private readonly Dictionary<string, string> m_variables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Reads BootVariables.txt beside the program.
        /// </summary>
        public FirmwareVariables()
            : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BootVariables.txt"))
        {
        }

        /// <summary>
        /// Blank lines and lines starting with # are passed over.
        /// </summary>
        public FirmwareVariables(string filePath)
        {
            foreach (string line in File.ReadAllLines(filePath))
            {
                int separator = line.IndexOf('=');

                if (separator > 0 && !line.TrimStart().StartsWith("#"))
                {
                    this.m_variables[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                }
            }
        }

        /// <summary>
        /// The Boot#### numbers in boot order; empty when there is no BootOrder.
        /// </summary>
        public ushort[] GetBootOrder()
        {
            string bootOrder;

            if (!this.m_variables.TryGetValue("BootOrder", out bootOrder) || bootOrder.Length == 0)
            {
                return new ushort[0];
            }

            return bootOrder.Split(',').Select(number => ushort.Parse(number.Trim(), NumberStyles.HexNumber)).ToArray();
        }

        /// <summary>
        /// False when there is no Boot#### variable of that number.
        /// </summary>
        public bool TryGetBootOption(ushort number, out string type, out string description)
        {
            string option;

            type = null;
            description = null;

            if (!this.m_variables.TryGetValue(string.Format("Boot{0:X4}", number), out option))
            {
                return false;
            }

            int separator = option.IndexOf(';');

            type = (separator < 0) ? string.Empty : option.Substring(0, separator);
            description = option.Substring(separator + 1);

            return true;
        }
    }
}
