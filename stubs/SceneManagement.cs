// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): loads by build index at the end of the frame.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Application.LoadLevel(sceneBuildIndex);
	}
}
