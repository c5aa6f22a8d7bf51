using Xunit;

namespace TELTATRO.Capture.Tests
{
	public class ActivationCodeTests
	{
		[Fact]
		public void Placeholder()
		{
			Assert.True(true);
		}
	}
}
