/*
 * Entry point that passes the command-line arguments straight on to Program.main.
 */
namespace ConsoleApplication1 {
    static class Start {
        static void Main(string[] args) {
            Program.main(args);
        }
    }
}
