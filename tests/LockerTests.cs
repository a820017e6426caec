/*
 * Tests CRCTool and Locker. The CRC-32 of a byte array changes when a single byte changes and
 * stays the same for an equal copy. A lock code is ten digits and changes with the lock ID. A new
 * Locker stays locked when UnLock gets a wrong key.
 */
using System.Text;
using Xunit;

namespace ChangeVatCommerce.Tests
{
    public class LockerTests
    {
        const string LockID = "{CFC69CE7-36C9-4f35-8039-6A16CE5457FC}";

        [Fact]
        public void CrcDependsOnTheBytes()
        {
            var crc = new CRCTool();
            crc.Init(CRCTool.CRCCode.CRC32);
            byte[] a = Encoding.ASCII.GetBytes("ABCDEFGHIJKLMNOPQRST");
            byte[] b = Encoding.ASCII.GetBytes("ABCDEFGHIJKLMNOPQRSU");
            // The two strings differ only in their last byte.
            Assert.NotEqual(crc.crctablefast(a), crc.crctablefast(b));
            // The cloned array is a different object with the same bytes, so an equal result shows
            // the CRC depends only on content.
            Assert.Equal(crc.crctablefast(a), crc.crctablefast((byte[])a.Clone()));
        }

        /// <summary>
        /// The second LockID differs at index 1 and keeps the same digit sum, so only the
        /// byte that enters the CRC differs.
        /// </summary>
        [Fact]
        public void LockCodeDependsOnTheLockID()
        {
            string code = new Locker(LockID).GetLockCode();
            Assert.Matches("^[0-9]{10}$", code);
            Assert.NotEqual(code, new Locker("{DEC69CE7-36C9-4f35-8039-6A16CE5457FC}").GetLockCode());
        }

        [Fact]
        public void StaysLockedWithoutTheRightKey()
        {
            var locker = new Locker(LockID);
            // A new Locker reports locked, and an arbitrary string is rejected as a key.
            Assert.True(locker.IsLocked());
            Assert.False(locker.UnLock("not a key"));
        }
    }
}
