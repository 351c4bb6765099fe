/*
 * Lists the DirectShow video input devices in a drop-down-only box, selects the one whose name
 * matches Config.CameraId, and writes the chosen device name back to Config.CameraId whenever the
 * selection changes.
 */
using System.Windows.Forms;
using DirectShowLib;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Controls
{
    public class CameraComboBox : ComboBox
    {
        public string CameraName => (SelectedItem as DsDevice)?.Name;

        private readonly DsDevice[] _devices;
        public CameraComboBox()
        {
            _devices = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);

            ValueMember = "Name";
            DisplayMember = "Name";
            DropDownStyle = ComboBoxStyle.DropDownList;

            Items.AddRange(_devices);
            // The saved camera is selected before the handler is attached, so this first selection
            // does not write Config.CameraId back.
            SetDefaultCamera();
            SelectedIndexChanged += OnSelectedIndexChanged;
        }

        /// <summary>
        /// If no device name equals Config.CameraId the selection is left as it is; if several
        /// devices share that name, the first one is chosen.
        /// </summary>
        public void SetDefaultCamera()
        {
            for (int i = 0; i < _devices.Length; i++)
            {
                if (_devices[i].Name == Config.CameraId)
                {
                    SelectedIndex = i;
                    return;
                }
            }
        }

        private void OnSelectedIndexChanged(object sender, System.EventArgs e)
        {
            Config.CameraId = (SelectedItem as DsDevice).Name;
        }
    }
}
