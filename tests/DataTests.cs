using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class DataTests {
	[Fact]
	public void NamesWrapAroundTheList () {
		Data data = new Data ();
		Assert.Equal ("Eevee", data.GetDataLevel (126));
		Assert.Equal ("Zubat0", data.GetQuestionImage (127));
		Assert.Equal ("Raichu1", data.GetResult (128));
	}
}
