using Xunit;

public class BuildTests
{
}
