using System.Text;

namespace TALVALIX.Protection.Strings
{
    // Decodes the protected texts' byte arrays: records (L, c ^ L) linked through (x, x) records among filler;
    // the text is the longest chain from any even offset (on a tie, the one that reads as plain text).
    public static class Decoder
    {
        public static string Decode(byte[] data)
        {
            if (data == null)
                return null;

            string best = null;
            int bestScore = -1;

            for (int start = 0; start + 1 < data.Length; start += 2)
            {
                string text = Follow(data, start);
                if (text == null)
                    continue;

                int score = Score(text);
                if (best == null || text.Length > best.Length || (text.Length == best.Length && score > bestScore))
                {
                    best = text;
                    bestScore = score;
                }
            }

            return best ?? string.Empty;
        }

        private static string Follow(byte[] data, int position)
        {
            if (data[position] == data[position + 1])
                return null;

            bool[] used = new bool[data.Length];
            StringBuilder text = new StringBuilder();

            while (true)
            {
                if (position % 2 != 0 || position + 1 >= data.Length || used[position])
                    return null;
                used[position] = true;

                int link = data[position];
                if (link % 2 != 0 || link + 1 >= data.Length || used[link] || data[link] != data[link + 1])
                    return null;
                used[link] = true;

                text.Append((char)(data[position] ^ data[position + 1]));

                if (data[link] == link)
                    return text.ToString();

                position = data[link];
            }
        }

        private static int Score(string text)
        {
            int score = 0;
            foreach (char c in text)
                if (c >= ' ' && c < 127)
                    score += 2;
            if (char.IsLetterOrDigit(text[0]) && text[0] < 127)
                score++;
            return score;
        }
    }
}
