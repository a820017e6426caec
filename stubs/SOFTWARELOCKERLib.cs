// Stand-in for the host program's SOFTWARELOCKERLib type library, a licensing component.
// GetLockCode gives a code computed from this machine's name and the id given to SetLock;
// it opens no lock and makes no key.
using System;

namespace SOFTWARELOCKERLib
{
    public class TimePeriodLocker
    {
        private string lockId = "";

        public void SetLock(string id, int days)
        {
            lockId = id;
        }

        public string GetLockCode()
        {
            uint hash = 2166136261;
            foreach (char c in Environment.MachineName + lockId)
                hash = (hash ^ c) * 16777619;
            return hash.ToString("D10");
        }
    }
}
