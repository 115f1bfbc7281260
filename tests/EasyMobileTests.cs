/*
 * Checks EasyMobile's RuntimeManager after the scene loads. The install timestamp must survive a
 * simulated second run. An action queued through the internal RuntimeHelper.RunOnMainThread must
 * wait for the next frame. Reflection resets the private flag and reaches the internal type.
 */
using System;
using System.Reflection;
using System.Threading;
using EasyMobile;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class EasyMobileTests
    {
        [Fact]
        public void TheInstallTimestampIsKeptAcrossRuns()
        {
            Scene.Load();
            RuntimeManager.Init();
            Assert.True(RuntimeManager.IsInitialized());
            DateTime installed = RuntimeManager.GetAppInstallationTimestamp();
            Assert.NotEqual(default(DateTime), installed);

            // The next run starts uninitialized and reads the saved prefs back.
            typeof(RuntimeManager).GetField("mIsInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            // The short pause means a timestamp taken anew would differ from the saved one.
            Thread.Sleep(20);
            Scene.Load(freshData: false);
            RuntimeManager.Init();
            Assert.Equal(installed, RuntimeManager.GetAppInstallationTimestamp());
        }

        [Fact]
        public void AnActionSentToTheMainThreadRunsOnTheNextFrame()
        {
            Scene.Load();
            RuntimeManager.Init();
            bool ran = false;
            typeof(RuntimeManager).Assembly.GetType("EasyMobile.Internal.RuntimeHelper")
                .GetMethod("RunOnMainThread").Invoke(null, new object[] { (Action)(() => ran = true) });
            // The action is queued rather than run during the call.
            Assert.False(ran);
            Engine.Frame();
            Assert.True(ran);
        }
    }
}
