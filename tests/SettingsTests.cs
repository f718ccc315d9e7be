/*
 * Checks role and per-user settings files through the static Cfg and FileCfg instances: stored
 * values, the shared cfg.end file, daily flags and counters, and recovery from backup files.
 * Sys.RoleID is set to t31, so Cfg works on t31.cfg in the base directory. The constructor and
 * Dispose delete the role and user files so each test starts empty. cfg.end is removed afterwards
 * only if it did not exist before the test.
 */
using QuaveRen;
using System;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 角色 t31 的配置文件：测试前后都删掉 t31.cfg、t31_bak.cfg 和测试建的 cfg.end
    /// </summary>
    public class SettingsTests : IDisposable
    {
        private static readonly string dir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Read before any test runs, so Dispose leaves a cfg.end that was already present.
        /// </summary>
        private readonly bool comExisted = File.Exists(Path.Combine(dir, "cfg.end"));

        public SettingsTests()
        {
            Sys.RoleID = "t31";
            Clean();
        }

        private void Clean()
        {
            // File.Delete does not throw when the file is absent, so cleaning works on a fresh
            // directory.
            File.Delete(Path.Combine(dir, "t31.cfg"));
            File.Delete(Path.Combine(dir, "t31_bak.cfg"));
            foreach (string u in new[] { "u8a", "u8b" })
            {
                File.Delete(Path.Combine(dir, u + ".cfg"));
                File.Delete(Path.Combine(dir, u + "_bak.cfg"));
            }
        }

        public void Dispose()
        {
            Clean();
            if (!comExisted) File.Delete(Path.Combine(dir, "cfg.end"));
            Sys.RoleID = "";
        }

        [Fact]
        public void SettingsAndDailyCountersPersistPerRole()
        {
            Cfg.SetCfg("Auto", "1");
            // The second write replaces the first, and a key never written reads as an empty
            // string.
            Cfg.SetCfg("Auto", "0");
            Assert.Equal("0", Cfg.GetCfg("Auto"));
            Assert.Equal("", Cfg.GetCfg("None"));
            // MONO_IOMAP=all 把路径里的 "\" 映射成 "/"，文件就在程序目录下
            Assert.Contains("<Auto>0</Auto>", File.ReadAllText(Path.Combine(dir, "t31.cfg")));
            // A FileCfg for t31 reads the same file Cfg wrote, and a shared value set through it
            // is read back through Cfg.
            Assert.Equal("0", new FileCfg("t31").GetCfg("Auto"));
            new FileCfg("t31").SetComCfg("Ver", "2");
            Assert.Equal("2", Cfg.GetComCfg("Ver"));

            // True means not yet done today, and SetTodayExec flips it for the rest of the day.
            Assert.True(Cfg.CheckTodayExec("Sign"));
            Cfg.SetTodayExec("Sign");
            Assert.False(Cfg.CheckTodayExec("Sign"));
            Cfg.SetTodayCount("Fight");
            Cfg.SetTodayCount("Fight");
            Assert.Equal(2, Cfg.GetTodayCount("Fight"));
            // Counters are stored as "timestamp_count". A value dated yesterday with count 5 reads
            // as 0 and counts as not done today, so counts reset with the day.
            Cfg.SetCfg("Fight", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss") + "_5");
            Assert.Equal(0, Cfg.GetTodayCount("Fight"));
            Assert.True(Cfg.CheckTodayExec("Fight"));
        }

        [Fact]
        public void UsersKeepTheirOwnDailyCountsAndBackups()
        {
            FileCfg a = new FileCfg("u8a");
            FileCfg b = new FileCfg("u8b");
            a.SetTodayCount("x");
            a.SetTodayCount("x");
            Assert.Equal(2, a.GetTodayCount("x"));
            Assert.Equal(0, b.GetTodayCount("x"));
            // Counters belong to each file: u8a's 2 shows neither in u8b nor in the role file.
            Assert.Equal(0, Cfg.GetTodayCount("x"));
            b.SetTodayExec("Sign");
            Assert.False(b.CheckTodayExec("Sign"));
            Assert.True(a.CheckTodayExec("Sign"));

            // 角色是 t31，备份仍是 u8b 自己的 u8b_bak.cfg
            b.BackCfg();
            File.WriteAllText(Path.Combine(dir, "u8b.cfg"), "");
            Assert.Equal("", b.GetCfg("Sign"));
            // The emptied file first reads as empty, yet the next check still sees Sign done
            // today. The value therefore came back from u8b_bak.cfg, not from the role's backup.
            Assert.False(b.CheckTodayExec("Sign"));
        }

        [Fact]
        public void DamagedSettingsComeBackFromBackup()
        {
            string file = Path.Combine(dir, "t31.cfg");
            string bak = Path.Combine(dir, "t31_bak.cfg");
            Cfg.SetCfg("Auto", "1");
            Cfg.BackCfg();
            Cfg.SetCfg("Auto", "2");
            File.WriteAllText(file, "坏");
            // The first read of the damaged file returns empty and restores the backup, so the
            // next read gives the backed-up 1 and the later 2 is lost.
            Assert.Equal("", Cfg.GetCfg("Auto"));
            Assert.Equal("1", Cfg.GetCfg("Auto"));
            // 键不是合法的 XML 名字：写入失败，同样还原
            Cfg.SetCfg("a b", "3");
            Assert.Equal("1", Cfg.GetCfg("Auto"));

            // 备份也坏了：删掉备份，配置从空开始
            File.WriteAllText(bak, "坏");
            File.WriteAllText(file, "坏");
            // With both files damaged, the first read deletes the backup, and there is nothing
            // left to restore from.
            Assert.Equal("", Cfg.GetCfg("Auto"));
            Assert.False(File.Exists(bak));
            Assert.Equal("", Cfg.GetCfg("Auto"));
        }

        [Fact]
        public void BrokenSharedFileLeavesRoleAndUserSettings()
        {
            string com = Path.Combine(dir, "cfg.end");
            Cfg.SetCfg("Auto", "1");
            Cfg.BackCfg();
            Cfg.SetCfg("Auto", "2");
            FileCfg u = new FileCfg("u8a");
            u.SetCfg("Auto", "3");
            foreach (Action bad in new Action[] { () => Cfg.SetComCfg("Ver", "1"), () => Cfg.GetComCfg("Ver"), () => u.SetComCfg("Ver", "1") })
            {
                File.WriteAllText(com, "坏");
                bad();
                // Each shared-file operation fails on the damaged cfg.end. Auto stays 2 instead of
                // reverting to the backed-up 1, so neither the role file nor the user file is
                // restored or changed.
                Assert.Equal("2", Cfg.GetCfg("Auto"));
                Assert.Equal("3", u.GetCfg("Auto"));
            }
            // 坏的公共文件已删掉，下次重建后可以再写
            Cfg.SetComCfg("Ver", "5");
            Assert.Equal("5", u.GetComCfg("Ver"));
        }
    }
}
