// Stand-in for the J# runtime (vjslib), which no registry serves: only the members that
// 002_ConsoleApplication1 calls, handing the work on to .NET's System.IO and Console.
using System;
using System.Text;

namespace com.ms.vjsharp.lang {
    public class ObjectImpl {
    }
}

namespace com.ms.vjsharp.util {
    public static class Utilities {
        public static void cleanupAfterMainReturns() {
            Console.Out.Flush();
        }
    }
}

namespace java.lang {
    public static class System {
        public static readonly java.io.PrintStream @out = new java.io.PrintStream();
    }
}

namespace java.io {
    public class PrintStream {
        public void println(string text) {
            Console.WriteLine(text);
        }

        public void println() {
            Console.WriteLine();
        }
    }

    public class File {
        internal readonly string path;

        public File(string path) {
            this.path = path;
        }

        public bool exists() {
            return System.IO.Path.Exists(path);
        }
    }

    public class InputStream {
        internal System.IO.Stream stream;
    }

    public class FileInputStream : InputStream {
        public FileInputStream(File file) {
            try {
                stream = System.IO.File.OpenRead(file.path);
            } catch (Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException) {
                // Java's FileInputStream throws FileNotFoundException here; this stub throws a
                // plain IOException carrying .NET's message instead.
                throw new IOException(e.Message);
            }
        }
    }

    public class BufferedInputStream : InputStream {
        public BufferedInputStream(InputStream input) {
            stream = new System.IO.BufferedStream(input.stream);
        }
    }

    public class DataInputStream {
        private readonly System.IO.StreamReader reader;

        public DataInputStream(InputStream input) {
            reader = new System.IO.StreamReader(input.stream, Encoding.UTF8);
        }

        /// <summary>
        /// Java's DataInputStream.readLine turns each byte into one char; this stub decodes UTF-8
        /// instead.
        /// </summary>
        public string readLine() {
            try {
                return reader.ReadLine();
            } catch (System.IO.IOException e) {
                throw new IOException(e.Message);
            }
        }

        public void close() {
            reader.Close();
        }
    }

    public class IOException : Exception {
        public IOException(string message) : base(message) {
        }

        public string getMessage() {
            return Message;
        }
    }

    public class EOFException : IOException {
        public EOFException(string message) : base(message) {
        }
    }
}
