using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ShellTests
{
	[Fact]
	public void ShellReturnsTheStandardOutputOfTheProgram()
	{
		Assert.Equal("hello from the shell\n", Shell.shell("echo", "hello from the shell"));
	}
}
