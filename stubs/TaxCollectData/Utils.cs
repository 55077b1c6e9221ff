// Stands in for the utilities of the tax system's client library TaxCollectData.Library: the
// tax id generator with its check digit, and the DER reading that the keys need.
using System;
using System.Linq;
using System.Text;

namespace TaxCollectData.Library.Utils
{
    /// <summary>
    /// A tax id is 22 characters: the memory id (6), the invoice date as days since 1970-01-01
    /// (5 hex digits), the serial (10 hex digits) and a check digit.
    /// </summary>
    public static class TaxIdGenerator
    {
        static readonly DateTime Epoch = new DateTime(1970, 1, 1);

        public static string GenerateTaxId(string memoryId, long serial, DateTime date)
        {
            var days = (int)(date.Date - Epoch).TotalDays;
            var prefix = memoryId.ToUpperInvariant() + days.ToString("X5") + serial.ToString("X10");
            return prefix + CheckDigit(prefix);
        }

        /// <summary>Verhoeff's check digit over the digits of the characters: 0-9 as they are, A-Z as 10-35.</summary>
        public static char CheckDigit(string prefix)
        {
            var digits = new StringBuilder();
            foreach (var c in prefix.ToUpperInvariant())
                digits.Append(char.IsDigit(c) ? c.ToString() : (c - 'A' + 10).ToString());
            int check = 0;
            var reversed = digits.ToString().Reverse().ToArray();
            for (int i = 0; i < reversed.Length; i++)
                check = Multiply[check, Permute[(i + 1) % 8, reversed[i] - '0']];
            return (char)('0' + Inverse[check]);
        }

        static readonly int[,] Multiply =
        {
            {0,1,2,3,4,5,6,7,8,9},{1,2,3,4,0,6,7,8,9,5},{2,3,4,0,1,7,8,9,5,6},{3,4,0,1,2,8,9,5,6,7},{4,0,1,2,3,9,5,6,7,8},
            {5,9,8,7,6,0,4,3,2,1},{6,5,9,8,7,1,0,4,3,2},{7,6,5,9,8,2,1,0,4,3},{8,7,6,5,9,3,2,1,0,4},{9,8,7,6,5,4,3,2,1,0}
        };
        static readonly int[,] Permute =
        {
            {0,1,2,3,4,5,6,7,8,9},{1,5,7,6,2,8,3,0,9,4},{5,8,0,3,7,9,6,1,4,2},{8,9,1,6,0,4,3,5,2,7},
            {9,4,5,3,1,2,6,8,7,0},{4,2,8,6,5,7,3,9,0,1},{2,7,9,3,8,0,6,4,1,5},{7,0,4,6,9,1,3,2,5,8}
        };
        static readonly int[] Inverse = { 0, 4, 3, 2, 1, 5, 6, 7, 8, 9 };
    }

    /// <summary>Reads the DER encoding of PKCS#8 and SubjectPublicKeyInfo keys.</summary>
    public class Der
    {
        readonly byte[] _data;
        int _position;

        public Der(byte[] data) { _data = data; }

        /// <summary>Reads the next element's header, checks its tag and gives its length.</summary>
        int Header(byte tag)
        {
            if (_data[_position++] != tag) throw new FormatException("The key does not parse.");
            int length = _data[_position++];
            if (length > 0x80)
            {
                int bytes = length & 0x7F;
                length = 0;
                for (int i = 0; i < bytes; i++) length = (length << 8) | _data[_position++];
            }
            return length;
        }

        public void Enter(byte tag) { Header(tag); }

        public byte[] Read(byte tag)
        {
            int length = Header(tag);
            var value = new byte[length];
            Array.Copy(_data, _position, value, 0, length);
            _position += length;
            return value;
        }

        /// <summary>An unsigned integer, left-padded with zeros to size where one is given.</summary>
        public byte[] Integer(int size = 0)
        {
            var value = Read(0x02).SkipWhile((b, i) => b == 0 && i == 0).ToArray();
            return size > value.Length ? new byte[size - value.Length].Concat(value).ToArray() : value;
        }
    }
}
