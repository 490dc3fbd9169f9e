using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ShellTests
{
	[Fact]
	public void ShellReturnsTheStandardOutputOfTheProgram()
	{
		Assert.Equal("hello from the shell\n", Shell.shell("echo", "hello from the shell"));
		// A program that fills its error pipe still runs to its end.
		Task<string> noisy = Task.Run(() => Shell.shell("sh", "-c \"head -c 1000000 /dev/zero >&2; echo done\""));
		Assert.True(noisy.Wait(10000));
		Assert.Equal("done\n", noisy.Result);
	}
}
