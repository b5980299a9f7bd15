/*
 * Keeps one VideoCamera and a recording flag so a page can light the camera lamp.
 * ImportVideoCameraMethod creates the camera, StartRecording and SetLampEnabledEx drive it,
 * StopRecording ends recording, and TerminateVideoMembers releases the camera. Each method that
 * touches the camera returns false and does nothing while no camera exists.
 */
using Microsoft.Phone;
using Microsoft.Phone.Info;

namespace RenriRen
{
    /// <summary>
    /// 手电筒：通过摄像机的补光灯实现（录像时补光灯才会亮）
    /// </summary>
    public class VideoCameraHelper
    {
        private VideoCamera m_VideoCamera;
        private bool m_bRecording;

        // 主页显示时重新获取摄像机
        public void ImportVideoCameraMethod()
        {
            // Releases any earlier camera first, so calling this again does not leave one
            // undisposed.
            TerminateVideoMembers();
            m_VideoCamera = new VideoCamera();
        }

        // HTC Mozart 的补光灯无法控制
        public bool IsHtcMozart()
        {
            // Upper-casing makes the match ignore case, so both Mozart and mozart in the name
            // count.
            return DeviceStatus.DeviceName.ToUpper().Contains("MOZART");
        }

        public bool IsVideoRecording()
        {
            return m_VideoCamera != null && m_bRecording;
        }

        public bool SetLampEnabledEx(bool bEnabled)
        {
            if (m_VideoCamera == null)
            {
                return false;
            }
            m_VideoCamera.LampEnabled = bEnabled;
            return true;
        }

        public bool StartRecording()
        {
            if (m_VideoCamera == null)
            {
                return false;
            }
            m_VideoCamera.StartRecording();
            m_bRecording = true;
            return true;
        }

        public bool StopRecording()
        {
            if (m_VideoCamera == null)
            {
                return false;
            }
            m_VideoCamera.StopRecording();
            // The lamp is switched off together with recording, so it is not left set when
            // recording stops.
            m_VideoCamera.LampEnabled = false;
            m_bRecording = false;
            return true;
        }

        // 释放摄像机
        public void TerminateVideoMembers()
        {
            if (m_VideoCamera != null)
            {
                m_VideoCamera.Dispose();
                m_VideoCamera = null;
            }
            m_bRecording = false;
        }
    }
}
