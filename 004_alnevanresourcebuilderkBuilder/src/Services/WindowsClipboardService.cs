/*
 * Wraps the WPF clipboard for MEF consumers: callers place a serializable object, optionally with
 * a plain-text form, or plain text alone, and read objects back by type. Both setters flush by
 * default so the content outlives this process.
 */
using System;
using System.ComponentModel.Composition;

namespace alnevan.resourcebuilder.kBuilder.Services
{
    [Export(typeof(WindowsClipboardService))]
    public sealed class WindowsClipboardService
    {
        public void KeepCurrentDataAfterClose()
        {
            System.Windows.Clipboard.Flush();
        }

        public bool ContainsText { get => System.Windows.Clipboard.ContainsText(); }


        public void Clear()
        {
            System.Windows.Clipboard.Clear();
        }
        public TData GetData<TData>() where TData : class
        {
            var data = System.Windows.Clipboard.GetDataObject();
            // The as-cast yields null, not an exception, when the stored object is not a TData.
            return data.GetData(typeof(TData)) as TData;
        }

        public void SetData<TData>(
          TData data,
          string textRepresentation = null,
          bool keepDataAfterClose = true)
        {
            // Checks the static type TData, so a serializable object passed as a non-serializable
            // declared type is still rejected.
            if (!typeof(TData).IsSerializable)
            {
                throw new InvalidOperationException(typeof(TData).Name + " must be serializable.");
            }
            var dataObject = new System.Windows.DataObject(data);
            if (textRepresentation != null)
            {
                // The same data object then carries both formats, letting text-only targets paste
                // a readable form.
                dataObject.SetText(textRepresentation);
            }
            System.Windows.Clipboard.SetDataObject(dataObject);
            if (keepDataAfterClose)
            {
                // Flushing must follow SetDataObject, since it persists whatever is currently on
                // the clipboard.
                KeepCurrentDataAfterClose();
            }
        }
        public void SetText(string data, bool keepDataAfterClose = true)
        {
            System.Windows.Clipboard.SetText(data);
            if (keepDataAfterClose)
            {
                KeepCurrentDataAfterClose();
            }
        }
    }
}
