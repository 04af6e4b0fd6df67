using System.Collections.Generic;
using Firmware;

namespace Norrano.Bios.SetupControlEnvironment.GlobalVariables.BootOption
{
    public static class BootLoadOptionReader
    {
        /// <summary>
        /// The firmware's boot load options in BootOrder sequence, numbered from 0; an order entry
        /// with no Boot#### variable behind it is skipped.
        /// </summary>
        public static List<BootLoadOption> Read(FirmwareVariables firmware)
        {
            List<BootLoadOption> bootLoadOptions = new List<BootLoadOption>();

            foreach (ushort number in firmware.GetBootOrder())
            {
                string type;
                string description;

                if (!firmware.TryGetBootOption(number, out type, out description))
                {
                    continue;
                }

                bootLoadOptions.Add(
                    new BootLoadOption
                    {
                        Type = type,

                        SequenceNumber = bootLoadOptions.Count,

                        GroupNumber = number,

                        Description = description
                    });
            }

            return bootLoadOptions;
        }
    }
}
