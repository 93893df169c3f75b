/*
 * Languages the game offers: English and Russian.
 */
namespace Runtime.Services
{
    public enum GameLanguage
    {
        English,
        Russian
    }
}
