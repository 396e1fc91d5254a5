using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class RunTests : GameTest
    {
        [Fact]
        public void SplashLoadsMainAfterTwoSeconds()
        {
            Run("wait 1.9");
            Assert.Equal("Splash", SceneManager.GetActiveScene().name);
            Run("wait 0.2");
            Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
            Assert.NotNull(Find<MasterController>());
        }
    }
}
