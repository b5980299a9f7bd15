/*
 * Starts the host program as a child process with its own storage folder, passes settings as
 * environment variables, and drives it by writing one gesture per line to its standard input.
 * Standard output and error are gathered into one shared buffer by the async read callbacks.
 * ReadUntil polls that buffer, Finish closes the input and waits for the exit, and Screen cuts out
 * the text the host printed after a given gesture's echo line. Tests create a session, send
 * gestures, finish, and then read screens; Run wraps the create-and-finish steps.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(MaxParallelThreads = 2)]

namespace RenriRen.Tests
{
    // Runs the example host as a process: a fresh app on a fresh phone, gestures on its standard input.
    public sealed class PhoneSession : IDisposable
    {
        readonly Process m_Process;
        readonly StringBuilder m_Output = new StringBuilder();

        public PhoneSession(params string[] settings)
        {
            // A new GUID per session keeps each phone's storage apart; an XDG_DATA_HOME setting
            // from the caller replaces this path.
            strStorage = Path.Combine(Path.GetTempPath(), "phone-" + Guid.NewGuid().ToString("N"));
            ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "PhoneHost.dll"))
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8, StandardInputEncoding = new UTF8Encoding(false), UseShellExecute = false
            };
            // Caller settings come after the defaults, so a setting with the same name overwrites
            // the default in the environment.
            foreach (string strSetting in new[] { "XDG_DATA_HOME=" + strStorage, "PHONE_GPS=", "PHONE_DEVICE_NAME=Lumia 800" }.Concat(settings))
            {
                // Splitting into at most two parts keeps any further '=' inside the value.
                string[] pair = strSetting.Split(new[] { '=' }, 2);
                if (pair[0] == "XDG_DATA_HOME")
                    strStorage = pair[1];
                info.Environment[pair[0]] = pair[1];
            }
            m_Process = Process.Start(info);
            // The callbacks run on other threads, so they take the lock; each line gets a '\n',
            // which Screen and the tests split on.
            m_Process.OutputDataReceived += (s, e) => { lock (m_Output) m_Output.Append(e.Data).Append('\n'); };
            m_Process.ErrorDataReceived += (s, e) => { lock (m_Output) m_Output.Append(e.Data).Append('\n'); };
            m_Process.BeginOutputReadLine();
            m_Process.BeginErrorReadLine();
            // Blocks until the main page has printed, so every later gesture echo follows a
            // newline and Screen can find it.
            ReadUntil("== MainPage ==");
        }

        // The isolated storage folder of this phone (XDG_DATA_HOME of the host).
        public string strStorage { get; private set; }

        public string Output { get { lock (m_Output) return m_Output.ToString(); } }

        public void Send(params string[] gestures)
        {
            foreach (string strGesture in gestures)
                m_Process.StandardInput.WriteLine(strGesture);
            m_Process.StandardInput.Flush();
        }

        public Match ReadUntil(string strPattern)
        {
            // Polls the whole output every 50 ms, so a match may lie in text printed before this
            // call. The assertion fails after 30 seconds, or once the host has exited without a
            // match.
            DateTime end = DateTime.Now.AddSeconds(30);
            Match match;
            while (!(match = Regex.Match(Output, strPattern)).Success)
            {
                Assert.True(DateTime.Now < end && !m_Process.HasExited, "no " + strPattern + " in:\n" + Output);
                Thread.Sleep(50);
            }
            return match;
        }

        // Sends the last gestures, ends the input and waits for the host to end; gives its exit code.
        public int Finish(params string[] gestures)
        {
            Send(gestures);
            // Closing the input tells the host there are no more gestures.
            m_Process.StandardInput.Close();
            Assert.True(m_Process.WaitForExit(60000), "the host did not end:\n" + Output);
            // The untimed overload also waits for the redirected output to be fully read, so
            // Output is complete after this.
            m_Process.WaitForExit();
            return m_Process.ExitCode;
        }

        // What the screen showed after a gesture (its n-th time).
        public string Screen(string strGesture, int iTime = 1)
        {
            string strOutput = Output;
            int iStart = -1;
            for (int i = 0; i < iTime; i++)
            {
                // The host echoes each gesture as its own line '> gesture'; starting one past the
                // previous hit finds the next occurrence.
                iStart = strOutput.IndexOf("\n> " + strGesture + "\n", iStart + 1, StringComparison.Ordinal);
                Assert.True(iStart >= 0, "no gesture " + strGesture + " in:\n" + strOutput);
            }
            // Skips the leading '\n> ', the gesture and its '\n': for 'ok' found at 10, the screen
            // starts at 16.
            iStart += strGesture.Length + 4;
            // The screen ends before the next echo, or at the end of the output for the last
            // gesture.
            int iEnd = strOutput.IndexOf("\n> ", iStart, StringComparison.Ordinal);
            return iEnd < 0 ? strOutput.Substring(iStart) : strOutput.Substring(iStart, iEnd - iStart);
        }

        // Runs a whole script on a fresh phone; the host must end well.
        public static PhoneSession Run(string[] settings, params string[] gestures)
        {
            PhoneSession session = new PhoneSession(settings);
            // The session is returned undisposed; callers wrap it in using.
            Assert.Equal(0, session.Finish(gestures));
            return session;
        }

        public static PhoneSession Run(params string[] gestures)
        {
            return Run(new string[0], gestures);
        }

        public void Dispose()
        {
            // Kills a host that is still running, such as one left waiting after a failed
            // assertion.
            if (!m_Process.HasExited)
                m_Process.Kill();
            m_Process.Dispose();
        }
    }
}
