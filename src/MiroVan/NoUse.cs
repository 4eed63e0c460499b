/*
 * Declares a public class whose two private methods have empty bodies.
 */
namespace MiroVan
{
	public class NoUse
	{
		private void NOTE_BEFORE_RELEASE()
		{
		}

        private void TEST_LIST()
        {
        }
	}
}
