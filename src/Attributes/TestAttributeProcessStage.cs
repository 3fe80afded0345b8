/*
 * Lists the lifecycle points passed to TestParameterAttribute.Process. Each attribute acts only on
 * the stages it checks.
 */
namespace Brarovo.Front.Automation.Tests.Framework.Attributes
{
	public enum TestAttributeProcessStage
	{
		BeforeFixtureSetUp,
		AfterFixtureSetUp,
		BeforeSetUp,
		AfterSetUp,
		BeforeTearDown,
		AfterTearDown,
		BeforeFixtureTearDown,
		AfterFixtureTearDown,
		BeforeFrontRestart,
		AfterFrontRestart,
		AfterEntitiesStorageDelete
	}
}
