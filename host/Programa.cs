public static class Programa { public static void Main (string[] args) {} }
