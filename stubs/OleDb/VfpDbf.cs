// Stand-in for the Visual FoxPro OLE DB provider (VFPOLEDB), written for this project: it works
// directly on the free .dbf tables of sismue\. This file is the table format: dBASE III/IV and
// FoxPro/Visual FoxPro .dbf headers and records, dBASE .dbt and FoxPro .fpt memo files, deleted
// flags and physical record order. No DBF package is used.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace System.Data.OleDb
{
    internal sealed class VfpField
    {
        public string Name;
        public char Type;
        public int Length, Decimals, Offset;
        public bool IsMemo { get { return Type == 'M' || Type == 'G' || Type == 'W'; } }
    }

    /// <summary>One open .dbf (and its memo file). Streams are opened lazily and closed by Dispose.</summary>
    internal sealed class VfpTable : IDisposable
    {
        // VFPOLEDB gives a blank date back as the OLE zero date; writing that date stores a blank.
        public static readonly DateTime BlankDate = new DateTime(1899, 12, 30);
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public readonly string Path;
        public readonly List<VfpField> Fields = new List<VfpField>();
        public readonly Encoding Enc;
        public int RecCount { get; private set; }
        readonly byte version;
        readonly int headerLength, recordLength;
        readonly bool vfp;                      // Visual FoxPro layout (binary memo pointers)
        FileStream dbf, memo;
        string memoPath;

        VfpTable(string path)
        {
            Path = path;
            dbf = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
            byte[] h = new byte[32];
            ReadFully(dbf, 0, h);
            version = h[0];
            vfp = version == 0x30 || version == 0x31 || version == 0x32;
            RecCount = BitConverter.ToInt32(h, 4);
            headerLength = BitConverter.ToUInt16(h, 8);
            recordLength = BitConverter.ToUInt16(h, 10);
            Enc = EncodingFor(h[29]);
            byte[] fd = new byte[Math.Max(0, headerLength - 32)];
            ReadFully(dbf, 32, fd);
            int offset = 1;
            for (int p = 0; p + 32 <= fd.Length && fd[p] != 0x0D; p += 32)
            {
                int n = 0;
                while (n < 11 && fd[p + n] != 0) n++;
                VfpField f = new VfpField();
                f.Name = Encoding.ASCII.GetString(fd, p, n).Trim().ToLowerInvariant();
                f.Type = char.ToUpperInvariant((char)fd[p + 11]);
                f.Length = fd[p + 16];
                f.Decimals = fd[p + 17];
                if (f.Type == 'C' && !vfp) { f.Length += f.Decimals << 8; f.Decimals = 0; } // Clipper/FoxPro wide C
                f.Offset = offset;
                offset += f.Length;
                // The _NullFlags field is skipped and never read or written, so a null stored in a
                // column reads back as its blank or raw bytes rather than as DBNull, which
                // VFPOLEDB returns for a null in a column that allows nulls.
                if (f.Type != '0') Fields.Add(f);   // '0' = VFP _NullFlags, not a column
            }
            long fit = (dbf.Length - headerLength) / Math.Max(1, recordLength);
            if (RecCount > fit) RecCount = (int)fit;
        }

        public static VfpTable Open(string path) { return new VfpTable(path); }

        /// <summary>Code page from the language-driver byte; an unmarked table is read the way
        /// VFPOLEDB passed it on: untranslated bytes taken as the Windows ANSI page (1252).</summary>
        static Encoding EncodingFor(byte ldid)
        {
            int cp;
            switch (ldid)
            {
                case 0x01: cp = 437; break;
                case 0x02: cp = 850; break;
                case 0x64: cp = 852; break;
                case 0x65: cp = 866; break;
                case 0x66: cp = 865; break;
                case 0x67: cp = 861; break;
                case 0x6B: cp = 857; break;
                case 0xC8: cp = 1250; break;
                case 0xC9: cp = 1251; break;
                default: cp = 1252; break;
            }
            try { return Encoding.GetEncoding(cp); }
            catch (Exception e)
            {
                throw new NotSupportedException("VFP stand-in: code page " + cp + " is missing from this runtime" +
                    " (on Mono install the Debian package libmono-i18n4.0-all).", e);
            }
        }

        public VfpField Field(string name)
        {
            foreach (VfpField f in Fields) if (f.Name == name.ToLowerInvariant()) return f;
            return null;
        }

        static void ReadFully(Stream s, long pos, byte[] buf)
        {
            s.Position = pos;
            int got = 0, n;
            while (got < buf.Length && (n = s.Read(buf, got, buf.Length - got)) > 0) got += n;
        }

        // ---- records -------------------------------------------------------------------------

        public byte[] Read(int recno)
        {
            byte[] r = new byte[recordLength];
            ReadFully(dbf, headerLength + (long)(recno - 1) * recordLength, r);
            return r;
        }

        /// <summary>All records in physical order, deleted ones included (byte 0 is '*').</summary>
        public IEnumerable<byte[]> Scan() { return Scan(1, int.MaxValue); }

        /// <summary>Records first..last (1-based, clamped), in physical order.</summary>
        public IEnumerable<byte[]> Scan(int first, int last)
        {
            first = Math.Max(first, 1);
            last = Math.Min(last, RecCount);
            dbf.Position = headerLength + (long)(first - 1) * recordLength;
            BufferedStream bs = new BufferedStream(dbf, 1 << 16);
            for (int i = first; i <= last; i++)
            {
                byte[] r = new byte[recordLength];
                int got = 0, n;
                while (got < r.Length && (n = bs.Read(r, got, r.Length - got)) > 0) got += n;
                yield return r;
            }
        }

        public static bool IsDeleted(byte[] rec) { return rec[0] == (byte)'*'; }

        public void Write(int recno, byte[] rec)
        {
            dbf.Position = headerLength + (long)(recno - 1) * recordLength;
            dbf.Write(rec, 0, rec.Length);
            Touch();
        }

        public byte[] Blank()
        {
            byte[] r = new byte[recordLength];
            for (int i = 0; i < r.Length; i++) r[i] = 0x20;
            foreach (VfpField f in Fields)
                if (f.Type == 'I' || f.Type == 'B' || f.Type == 'Y' || f.Type == 'T' || (vfp && f.IsMemo))
                    for (int i = 0; i < f.Length; i++) r[f.Offset + i] = 0;
            return r;
        }

        public int Append(byte[] rec)
        {
            dbf.Position = headerLength + (long)RecCount * recordLength;
            dbf.Write(rec, 0, rec.Length);
            dbf.WriteByte(0x1A);
            RecCount++;
            Touch();
            return RecCount;
        }

        void Touch()
        {
            DateTime now = DateTime.Now;
            byte[] h = new byte[7];
            h[0] = (byte)(now.Year - 1900); h[1] = (byte)now.Month; h[2] = (byte)now.Day;
            BitConverter.GetBytes(RecCount).CopyTo(h, 3);
            dbf.Position = 1;
            dbf.Write(h, 0, 7);
        }

        public void DeleteAll()
        {
            for (int i = 1; i <= RecCount; i++)
            {
                dbf.Position = headerLength + (long)(i - 1) * recordLength;
                dbf.WriteByte((byte)'*');
            }
            Touch();
        }

        /// <summary>Drops deleted records and rewrites the memo file with the live memos only.</summary>
        public void Pack()
        {
            List<byte[]> keep = new List<byte[]>();
            foreach (byte[] r in Scan()) if (!IsDeleted(r)) keep.Add(r);
            List<VfpField> memos = Fields.FindAll(f => f.IsMemo);
            if (memos.Count > 0)
            {
                List<string[]> texts = new List<string[]>();
                foreach (byte[] r in keep) texts.Add(memos.ConvertAll(f => (string)Get(r, f)).ToArray());
                CloseMemo();
                string mp = MemoPath(true);
                if (File.Exists(mp)) File.Delete(mp);
                MemoStream(true);                                   // a fresh memo file, as PACK leaves one
                for (int i = 0; i < keep.Count; i++)
                    for (int j = 0; j < memos.Count; j++) Set(keep[i], memos[j], texts[i][j]);
            }
            dbf.SetLength(headerLength);
            dbf.Position = headerLength;
            foreach (byte[] r in keep) dbf.Write(r, 0, r.Length);
            dbf.WriteByte(0x1A);
            RecCount = keep.Count;
            Touch();
        }

        // ---- values --------------------------------------------------------------------------

        /// <summary>The value as VFPOLEDB handed it to .NET: C padded, N as decimal with the field's
        /// scale, blank N as 0, D/T as DateTime with blank = 1899-12-30, memos as text.</summary>
        public object Get(byte[] rec, VfpField f)
        {
            int o = f.Offset;
            switch (f.Type)
            {
                case 'C': return Enc.GetString(rec, o, f.Length);
                case 'N':
                case 'F':
                    {
                        string s = Encoding.ASCII.GetString(rec, o, f.Length).Trim();
                        decimal d;
                        if (!decimal.TryParse(s, NumberStyles.Float, Inv, out d)) d = 0m;
                        return Math.Round(d + new decimal(0, 0, 0, false, (byte)Math.Min(f.Decimals, 28)), f.Decimals); // scale = field decimals
                    }
                case 'D':
                    {
                        string s = Encoding.ASCII.GetString(rec, o, 8).Trim();
                        DateTime d;
                        return DateTime.TryParseExact(s, "yyyyMMdd", Inv, DateTimeStyles.None, out d) ? d : BlankDate;
                    }
                case 'T':
                    {
                        int jd = BitConverter.ToInt32(rec, o), ms = BitConverter.ToInt32(rec, o + 4);
                        if (jd == 0 && ms == 0) return BlankDate;
                        return new DateTime(1970, 1, 1).AddDays(jd - 2440588).AddMilliseconds(ms);
                    }
                case 'L': return "TtYy".IndexOf((char)rec[o]) >= 0;
                case 'I': return BitConverter.ToInt32(rec, o);
                case 'B': if (vfp) return BitConverter.ToDouble(rec, o); goto case 'M';
                case 'Y': return BitConverter.ToInt64(rec, o) / 10000m;
                case 'M':
                case 'G':
                case 'W': return ReadMemo(MemoBlock(rec, f));
                // Visual FoxPro 9 Varchar (V) and Varbinary (Q) columns land here and throw, while
                // VFPOLEDB reads them.
                default: throw new NotSupportedException("VFP stand-in: field type '" + f.Type + "' (" + f.Name + ") is not supported.");
            }
        }

        public void Set(byte[] rec, VfpField f, object v)
        {
            int o = f.Offset;
            if (v == null || v is DBNull) v = null;
            switch (f.Type)
            {
                case 'C':
                    {
                        if (v != null && !(v is string)) throw Mismatch(f);
                        byte[] b = Enc.GetBytes((string)v ?? "");
                        for (int i = 0; i < f.Length; i++) rec[o + i] = i < b.Length ? b[i] : (byte)0x20;
                        return;
                    }
                case 'N':
                case 'F':
                    {
                        string s = "";
                        if (v != null)
                        {
                            if (!IsNumber(v)) throw Mismatch(f);
                            s = Convert.ToDecimal(v, Inv).ToString("F" + f.Decimals, Inv);
                            if (s.Length > f.Length) throw new OleDbException("Numeric overflow. Data was lost (field " + f.Name + ", value " + s + ").");
                        }
                        PutAscii(rec, o, f.Length, s.PadLeft(f.Length));
                        return;
                    }
                case 'D':
                    {
                        if (v != null && !(v is DateTime)) throw Mismatch(f);
                        DateTime d = v == null ? DateTime.MinValue : ((DateTime)v).Date;
                        PutAscii(rec, o, 8, d == DateTime.MinValue || d == BlankDate ? "        " : d.ToString("yyyyMMdd", Inv));
                        return;
                    }
                case 'T':
                    {
                        if (v != null && !(v is DateTime)) throw Mismatch(f);
                        DateTime d = v == null ? DateTime.MinValue : (DateTime)v;
                        bool blank = d == DateTime.MinValue || d == BlankDate;
                        int jd = blank ? 0 : (int)(d.Date - new DateTime(1970, 1, 1)).TotalDays + 2440588;
                        int ms = blank ? 0 : (int)(d - d.Date).TotalMilliseconds;
                        BitConverter.GetBytes(jd).CopyTo(rec, o);
                        BitConverter.GetBytes(ms).CopyTo(rec, o + 4);
                        return;
                    }
                case 'L':
                    if (v != null && !(v is bool)) throw Mismatch(f);
                    rec[o] = v == null ? (byte)' ' : (bool)v ? (byte)'T' : (byte)'F';
                    return;
                case 'I':
                    if (v != null && !IsNumber(v)) throw Mismatch(f);
                    BitConverter.GetBytes(v == null ? 0 : Convert.ToInt32(v, Inv)).CopyTo(rec, o);
                    return;
                case 'B':
                    if (!vfp) goto case 'M';
                    if (v != null && !IsNumber(v)) throw Mismatch(f);
                    BitConverter.GetBytes(v == null ? 0.0 : Convert.ToDouble(v, Inv)).CopyTo(rec, o);
                    return;
                case 'Y':
                    if (v != null && !IsNumber(v)) throw Mismatch(f);
                    BitConverter.GetBytes(v == null ? 0L : (long)Math.Round(Convert.ToDecimal(v, Inv) * 10000m)).CopyTo(rec, o);
                    return;
                case 'M':
                    {
                        if (v != null && !(v is string)) throw Mismatch(f);
                        string s = (string)v ?? "";
                        int block = s.Length == 0 ? 0 : WriteMemo(s);
                        if (f.Length == 4) BitConverter.GetBytes(block).CopyTo(rec, o);
                        else PutAscii(rec, o, f.Length, block == 0 ? new string(' ', f.Length) : block.ToString(Inv).PadLeft(f.Length));
                        return;
                    }
                default: throw new NotSupportedException("VFP stand-in: writing field type '" + f.Type + "' (" + f.Name + ") is not supported.");
            }
        }

        static bool IsNumber(object v) { return v is decimal || v is int || v is long || v is double || v is short || v is float; }
        static OleDbException Mismatch(VfpField f) { return new OleDbException("Data type mismatch (field " + f.Name + ")."); }

        static void PutAscii(byte[] rec, int o, int len, string s)
        {
            for (int i = 0; i < len; i++) rec[o + i] = i < s.Length ? (byte)s[i] : (byte)0x20;
        }

        // ---- memo files ----------------------------------------------------------------------

        bool Fpt { get { return vfp || version == 0xF5 || version == 0xFB || (version & 0xF0) == 0xF0; } }
        bool DbaseIV { get { return version == 0x8B || version == 0x8E; } }

        string MemoPath(bool forWrite)
        {
            if (memoPath != null) return memoPath;
            string dir = System.IO.Path.GetDirectoryName(Path), stem = System.IO.Path.GetFileNameWithoutExtension(Path);
            string want = Fpt ? ".fpt" : ".dbt", other = Fpt ? ".dbt" : ".fpt";
            string found = VfpFiles.Find(dir, stem + want) ?? (forWrite ? null : VfpFiles.Find(dir, stem + other));
            if (found == null && !forWrite) return null;
            return memoPath = found ?? System.IO.Path.Combine(dir, stem + (System.IO.Path.GetExtension(Path) == ".DBF" ? want.ToUpperInvariant() : want));
        }

        int MemoBlock(byte[] rec, VfpField f)
        {
            if (f.Length == 4) return BitConverter.ToInt32(rec, f.Offset);
            int b;
            return int.TryParse(Encoding.ASCII.GetString(rec, f.Offset, f.Length).Trim(), NumberStyles.Integer, Inv, out b) ? b : 0;
        }

        FileStream MemoStream(bool forWrite)
        {
            if (memo != null) return memo;
            string p = MemoPath(forWrite);
            if (p == null) return null;                         // no memo file: memos read as empty
            bool isNew = !File.Exists(p);
            memo = new FileStream(p, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            if (isNew || memo.Length < 512)
            {
                byte[] h = new byte[512];
                if (Fpt) { PutBE(h, 0, 8); h[6] = 0; h[7] = 64; }            // next free block 8 of 64 bytes
                else { h[0] = 1; if (DbaseIV) { h[20] = 0; h[21] = 2; } }    // next free block 1 of 512 bytes
                memo.Position = 0;
                memo.Write(h, 0, h.Length);
            }
            return memo;
        }

        void CloseMemo() { if (memo != null) { memo.Dispose(); memo = null; } memoPath = null; }

        int BlockSize()
        {
            byte[] h = new byte[22];
            ReadFully(memo, 0, h);
            if (Fpt) { int bs = (h[6] << 8) | h[7]; return bs <= 0 ? 64 : bs; }
            if (DbaseIV) { int bs = BitConverter.ToUInt16(h, 20); return bs <= 0 ? 512 : bs; }
            return 512;
        }

        string ReadMemo(int block)
        {
            if (block <= 0) return "";
            FileStream m = MemoStream(false);
            if (m == null) return "";
            long pos = (long)block * BlockSize();
            if (pos >= m.Length) return "";
            byte[] head = new byte[8];
            ReadFully(m, pos, head);
            if (Fpt)
            {
                int len = (int)Math.Min(GetBE(head, 4), m.Length - pos - 8);
                byte[] d = new byte[Math.Max(0, len)];
                ReadFully(m, pos + 8, d);
                return Enc.GetString(d);
            }
            if (head[0] == 0xFF && head[1] == 0xFF && head[2] == 0x08 && head[3] == 0x00)  // dBASE IV block
            {
                int len = (int)Math.Min(BitConverter.ToInt32(head, 4) - 8, m.Length - pos - 8);
                byte[] d = new byte[Math.Max(0, len)];
                ReadFully(m, pos + 8, d);
                return Enc.GetString(d);
            }
            MemoryStream ms = new MemoryStream();                                      // dBASE III: up to 0x1A
            m.Position = pos;
            int c;
            while ((c = m.ReadByte()) >= 0 && c != 0x1A) ms.WriteByte((byte)c);
            return Enc.GetString(ms.ToArray());
        }

        int WriteMemo(string s)
        {
            FileStream m = MemoStream(true);
            int bs = BlockSize();
            byte[] h = new byte[4];
            ReadFully(m, 0, h);
            int next = Fpt ? (int)GetBE(h, 0) : BitConverter.ToInt32(h, 0);
            long minBlock = (m.Length + bs - 1) / bs;
            if (next < minBlock) next = (int)minBlock;                                // never overwrite
            byte[] data = Enc.GetBytes(s);
            MemoryStream w = new MemoryStream();
            if (Fpt) { byte[] t = new byte[8]; PutBE(t, 0, 1); PutBE(t, 4, (uint)data.Length); w.Write(t, 0, 8); w.Write(data, 0, data.Length); }
            else if (DbaseIV) { w.Write(new byte[] { 0xFF, 0xFF, 0x08, 0x00 }, 0, 4); w.Write(BitConverter.GetBytes(data.Length + 8), 0, 4); w.Write(data, 0, data.Length); }
            else { w.Write(data, 0, data.Length); w.WriteByte(0x1A); w.WriteByte(0x1A); }
            while (w.Length % bs != 0) w.WriteByte(0);
            m.Position = (long)next * bs;
            w.WriteTo(m);
            int newNext = next + (int)(w.Length / bs);
            byte[] nh = new byte[4];
            if (Fpt) PutBE(nh, 0, (uint)newNext); else BitConverter.GetBytes(newNext).CopyTo(nh, 0);
            m.Position = 0;
            m.Write(nh, 0, 4);
            return next;
        }

        static uint GetBE(byte[] b, int o) { return (uint)(b[o] << 24 | b[o + 1] << 16 | b[o + 2] << 8 | b[o + 3]); }
        static void PutBE(byte[] b, int o, uint v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }

        public void Dispose()
        {
            CloseMemo();
            if (dbf != null) { dbf.Dispose(); dbf = null; }
        }
    }

    /// <summary>File names matched regardless of case, as Windows did.</summary>
    internal static class VfpFiles
    {
        public static string Find(string dir, string name)
        {
            string exact = System.IO.Path.Combine(dir, name);
            if (File.Exists(exact)) return exact;
            if (!Directory.Exists(dir)) return null;
            foreach (string f in Directory.GetFiles(dir))
                if (string.Equals(System.IO.Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase)) return f;
            return null;
        }

        /// <summary>Resolves a Windows-style folder (backslashes, any case) to an existing folder.</summary>
        public static string Folder(string path)
        {
            string p = path.Replace('\\', '/').TrimEnd('/');
            if (p.Length == 0 || Directory.Exists(p)) return p.Length == 0 ? "." : p;
            string cur = p.StartsWith("/") ? "/" : ".";
            foreach (string part in p.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string next = System.IO.Path.Combine(cur, part);
                if (!Directory.Exists(next))
                {
                    next = null;
                    if (Directory.Exists(cur))
                        foreach (string d in Directory.GetDirectories(cur))
                            if (string.Equals(System.IO.Path.GetFileName(d), part, StringComparison.OrdinalIgnoreCase)) { next = d; break; }
                    if (next == null) return null;
                }
                cur = next;
            }
            return cur;
        }
    }
}
