/*
 * Maps the PropertyName of a property collection to the log action subclass of that name, so
 * stored actions are read back as their concrete types.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.logaction
{
    public static class LogActionFactory
    {
        public static LogAction Create(PropertyCollection properties)
        {
            // Each case label must equal the name the matching subclass passes to its base
            // constructor. For example, GroupAction is named "LogActionGroup", so that label, not
            // "GroupAction", selects it. A new subclass needs its own case here before it can be
            // read back.
            switch (properties.PropertyName)
            {
                case "CreateTemplate":
                    return new CreateTemplate(properties);
                case "Dialog":
                    return new Dialog(properties);
                case "Form":
                    return new Form(properties);
                case "LegacyView":
                    return new LegacyView(properties);
                case "FileLock":
                    return new FileLock(properties);
                case "FileDownload":
                    return new FileDownload(properties);
                case "FileMarkup":
                    return new FileMarkup(properties);
                case "FileSend":
                    return new FileSend(properties);
                case "FileCompare":
                    return new FileCompare(properties);
                case "FileView":
                    return new FileView(properties);
                case "GenerateQrCode":
                    return new GenerateQrCode(properties);
                case "LogActionGroup":
                    return new GroupAction(properties);
                case "PrintQRCodeToPDF":
                    return new PrintQRCodeToPDF(properties);
                case "ReferencesDownload":
                    return new ReferencesDownload(properties);
                case "FileOpen":
                    return new FileOpen(properties);
                case "LogEvent":
                    return new LogEvent(properties);
                case "Export":
                    return new Export(properties);

                // An unknown name, including a misspelled one, gives null instead of an exception,
                // so callers must handle a null entry.
                default:
                    return null;
            }
        }
    }
}
