// The page controllers and view models are internal; their tests (tests/StartNow.Tests) drive them without a window.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("StartNow.Tests")]
