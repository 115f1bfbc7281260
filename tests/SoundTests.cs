/*
 * Checks SoundManager through its AudioSource components: SourcesOf keeps the sources playing a
 * clip of that name, and the tests read their volume or count. Both tests load the play scene and
 * then call PlayMainBGM or PlaySE directly.
 */
using System.Linq;
using System.Threading;
using Mirror;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SoundTests
    {
        static AudioSource[] SourcesOf(string clip) =>
            Scene.Get<SoundManager>().GetComponents<AudioSource>().Where(s => s.clip != null && s.clip.name == clip && s.isPlaying).ToArray();

        [Fact]
        public void EachIndexPlaysItsClipAtTheOptionVolumesAndNoSEWhenOff()
        {
            UserData.Instance.userOption = new UserOption(0.8f, 0.5f, true, (int)EnumDict.Language.Japanese);
            try
            {
                Scene.Load();
                SoundManager sound = Scene.Get<SoundManager>();
                sound.PlayMainBGM(EnumDict.ACIndex.BGM_TITLE);
                sound.PlaySE(EnumDict.ACIndex.SE_TOYS_ATTACK);
                // The BGM plays at the option's 0.8 and the SE at its 0.5.
                Assert.Equal(0.8f, SourcesOf("BGM_TITLE").Single().volume);
                Assert.Equal(0.5f, SourcesOf("SE_TOYS_ATTACK").Single().volume);

                sound.SetSEOn(false);
                sound.PlaySE(EnumDict.ACIndex.SE_TAP_MENU);
                // With SE off, no source plays the clip.
                Assert.Empty(SourcesOf("SE_TAP_MENU"));
            }
            finally
            {
                // Every test shares the one UserData, so the finally puts the full volumes back
                // even when an assert fails.
                UserData.Instance.userOption = new UserOption(1f, 1f, true, (int)EnumDict.Language.Japanese);
            }
        }

        [Fact]
        public void TheSameSEWithinItsTimeGapIsSkipped()
        {
            Scene.Load();
            SoundManager sound = Scene.Get<SoundManager>();
            sound.PlaySE(EnumDict.ACIndex.SE_BOSS_APPEAR);
            sound.PlaySE(EnumDict.ACIndex.SE_BOSS_APPEAR);
            // The second call right after the first is skipped.
            Assert.Single(SourcesOf("SE_BOSS_APPEAR"));

            // The wait is real time, by Thread.Sleep, and 60 ms is past the gap.
            Thread.Sleep(60);
            sound.PlaySE(EnumDict.ACIndex.SE_BOSS_APPEAR);
            Assert.Equal(2, SourcesOf("SE_BOSS_APPEAR").Length);
        }
    }
}
