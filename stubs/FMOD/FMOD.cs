// Stand-in for the FMOD Studio API (low-level part, namespace FMOD): only the members the game calls; it plays nothing.
using System;
using System.Text;

namespace FMOD
{
    public enum RESULT
    {
        OK,
        ERR_INVALID_HANDLE,
        ERR_INVALID_PARAM,
        ERR_EVENT_NOTFOUND,
        ERR_FILE_BAD
    }

    public enum SPEAKERMODE
    {
        STEREO
    }

    public struct VECTOR
    {
        public float x;
        public float y;
        public float z;
    }

    /// <summary>
    /// Paths and parameter names go to the stand-in as UTF-8 bytes.
    /// </summary>
    public static class StringHelper
    {
        public static byte[] EncodeStr(string s)
        {
            return Encoding.UTF8.GetBytes(s);
        }
    }

    /// <summary>
    /// There are no native libraries to load.
    /// </summary>
    public static class FMODInit
    {
        public static void ForceLoadLibs()
        {
        }
    }

    public class FMODSystem
    {
        public RESULT setSoftwareFormat(int sampleRate, SPEAKERMODE speakerMode, int numRawSpeakers)
        {
            return RESULT.OK;
        }

        public RESULT release()
        {
            return RESULT.OK;
        }
    }

    public class ChannelGroup
    {
        public ChannelGroup(IntPtr raw)
        {
        }
    }
}
