/*
 * Declares a callback type taking a direction flag and byte array, returning bytes.
 */
namespace GooglePlayGames.BasicApi
{
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
