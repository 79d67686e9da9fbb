using Xunit;

// The engine stand-in is static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class StoreTests
{
	[Fact]
	public void SharedInstanceIsTheSameEveryTime ()
	{
		Assert.Same (AppInstance.sharedInstance (), AppInstance.sharedInstance ());
	}
}
