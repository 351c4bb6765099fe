// Stands in for DirectShowLib (the DirectShow wrapper the camera list came from). It lists one
// camera: the stand-in camera of the mark reader stand-in (PelroNia.Omr), which reads the sheet
// files put in the folder named by the appSetting StandInCameraFolder.
using System;

namespace DirectShowLib
{
    public class DsDevice
    {
        private DsDevice(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public static DsDevice[] GetDevicesOfCat(Guid category)
        {
            return category == FilterCategory.VideoInputDevice
                ? new[] { new DsDevice("Sanal Kamera") }
                : new DsDevice[0];
        }
    }

    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11d0-BD3B-00A0C911CE86");
    }
}
