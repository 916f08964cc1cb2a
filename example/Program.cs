/*
 * Encrypts the first argument with the second as key, prints the hex, then decrypts and prints it.
 */
using System;
using PRIRONOR.Common.Encrypt;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            String hex = EncryptManager.Encrypt(args[0], args[1]);
            Console.WriteLine(hex);
            Console.WriteLine(EncryptManager.Decrypt(hex, args[1]));
        }
    }
}
