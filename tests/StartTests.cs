/*
 * Loads the play scene with the console redirected, then checks that GameController is active and
 * has logged its move to the Init status.
 */
using System;
using System.IO;
using Host;
using Mirror;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void PlaySceneStartsTheGameController()
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                Scene.Load();
                Engine.Run(0.5f);
            }
            finally { Console.SetOut(console); }
            Assert.True(Scene.Get<GameController>().isActiveAndEnabled);
            Assert.Contains("Status → Init", output.ToString());
        }
    }
}
