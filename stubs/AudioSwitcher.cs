// Stand-in for AudioSwitcher.AudioApi.CoreAudio, which NuGet does not serve here. It hands on to
// NAudio.CoreAudioApi: the default playback device is the default Render endpoint, and its
// volume is that endpoint's master volume as a whole number 0-100.
using NAudio.CoreAudioApi;
using System;

namespace AudioSwitcher.AudioApi.CoreAudio
{
    public class CoreAudioController
    {
        public CoreAudioDevice DefaultPlaybackDevice { get; } = new CoreAudioDevice();
    }

    public class CoreAudioDevice
    {
        private readonly MMDeviceEnumerator enumerator = new MMDeviceEnumerator();

        public int Volume
        {
            get { using (MMDevice endpoint = Endpoint()) return (int)Math.Round(endpoint.AudioEndpointVolume.MasterVolumeLevelScalar * 100); }
            set { using (MMDevice endpoint = Endpoint()) endpoint.AudioEndpointVolume.MasterVolumeLevelScalar = value / 100f; }
        }

        private MMDevice Endpoint()
        {
            return enumerator.GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia);
        }
    }
}
