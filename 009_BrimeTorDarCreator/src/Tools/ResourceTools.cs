/*
 * Writes a byte array to a file path, replacing any existing file.
 */
using System.IO;

namespace BrimeTor.DarCreator.Tools {
  public static class ResourceTools {
    public static void ExtractResource(byte[] binaryResource, string pathFile) {
      File.WriteAllBytes(pathFile, binaryResource);
    }
  }
}
