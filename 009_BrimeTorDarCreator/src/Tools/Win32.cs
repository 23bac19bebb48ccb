/*
 * Exposes the kernel32 AllocConsole call, which gives the process a console.
 */
using System;
using System.Runtime.InteropServices;

namespace BrimeTor.DarCreator.Tools {
  class Win32 {

    [DllImport("kernel32.dll")]
    public static extern Boolean AllocConsole();

  }
}
