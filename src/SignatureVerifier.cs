/*
 * Checks objects against digests, scrambles checksums, and computes a per-process token.
 * SignatureVerifier builds a single RSA engine on first use from the bytes LoadKey gives and the
 * exponent 65537. VerifyObject hashes a seed and an object's serialized bytes, passes the digest
 * through that engine and compares the result with the expected bytes. EncryptObjects XORs a
 * checksum with a keystream keyed by the serialized objects. IntegrityGuard answers only callers
 * from its own assembly: it builds a token once from the assembly name, the key token, a type
 * token and the tick count, caches it in ChecksumState, and uses it to mask byte arrays in place.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

internal static class SignatureVerifier
{
    static RsaCipher _engine;
    /// <summary>
    /// This flag is set last in EnsureInitialized, after _engine has been assigned.
    /// </summary>
    static bool _initialized;
    /// <summary>
    /// 65537, which is 2^16 + 1, is the usual RSA public exponent.
    /// </summary>
    private static readonly BigNumber _exponent = BigNumber.FromUInt64(65537ul);
    private static readonly byte[] _keyData = LoadKey();
    private static readonly object _syncRoot = new object();

    /// <summary>
    /// Initialize
    /// </summary>
    static void EnsureInitialized()
    {
        // The first check skips the lock once the engine exists. The second check, under the lock,
        // stops two threads that both saw false from building the engine twice.
        if (_initialized)
            return;
        lock (_syncRoot)
        {
            if (_initialized)
                return;
            // The key bytes are read as a positive big-endian modulus.
            BigNumber key = new BigNumber(1, _keyData);
            RsaKey parameters = new RsaKey(false, key, _exponent);
            // RsaCipher does not read the two bool arguments; the engine only raises its input to
            // the exponent modulo the modulus.
            _engine = new RsaCipher(true, parameters, false);
            _initialized = true;
        }
    }

    static byte[] LoadKey()
    {
        return null;
    }

    public static bool VerifyObject(object content, byte[] expected, ulong seed)
    {
        // A null expected value or null content returns false before any key work, so these cases
        // never reach EnsureInitialized.
        if (expected == null)
            return false;
        if (content == null)
            return false;
        EnsureInitialized();
        // The digest is SHA-256 over the seed's eight bytes followed by the serialized object,
        // then passed through the RSA engine; expected must match it byte for byte, length
        // included.
        byte[] actual = ObjectDigest.Compute(content, seed, _engine);
        return ByteArraysEqual(expected, actual);
    }

    static bool ByteArraysEqual(byte[] a, byte[] b)
    {
        // Unequal lengths differ at once, and otherwise the first differing byte ends the loop;
        // both arrays are non-null on every call from VerifyObject.
        if (a.Length != b.Length)
            return false;
        for (int i = 0; i < a.Length; i++)
            if (a[i] != b[i])
                return false;
        return true;
    }

    public static byte[] EncryptObjects(object[] contents, byte[] checksum, ulong seed)
    {
        // Both arguments are checked before anything is serialized; the parameter names come from
        // the string lookup.
        if (contents == null)
            throw new ArgumentNullException(fs.avv(-1220683893));
        if (checksum == null)
            throw new ArgumentNullException(fs.avv(-1220683856));
        byte[] chunk, combined;
        using (var ms = new MemoryStream())
        {
            // Each item's serialized bytes are appended in order, so the same objects in a
            // different order give a different key.
            foreach (var item in contents)
            {
                chunk = ObjectDigest.Serialize(item);
                ms.Write(chunk, 0, chunk.Length);
            }
            combined = ms.ToArray();
        }
        // The joined bytes act as the key and the seed as salt, so the same contents and seed give
        // the same keystream. Applying the result again with those inputs restores the checksum,
        // because XOR undoes itself.
        KeystreamCipher cipher = new KeystreamCipher(combined, (long)seed);
        // The output has the checksum's length, so an empty checksum gives an empty array.
        return cipher.Apply(checksum);
    }

}
internal static partial class IntegrityGuard
{
    /// <summary>
    /// The cached token lives here, and 0 means not yet computed, so a token that hashed to exactly
    /// 0 would be rebuilt on every call.
    /// </summary>
    private static ChecksumState _state = new ChecksumState();

   /// <summary>
   /// NoInlining keeps this method as its own stack frame, which both GetCallingAssembly and the
   /// frame count in IsCalledFromOwnAssembly depend on.
   /// </summary>
   [MethodImpl(MethodImplOptions.NoInlining)]
    internal static long ComputeIntegrityToken()
    {
        // A caller from another assembly, or one whose frame three levels up lies outside this
        // assembly, gets 0 instead of the token.
        if (Assembly.GetCallingAssembly() != typeof(IntegrityGuard).Assembly || !CheckCaller())
            return 0L;
        // Locking the shared state lets only one thread compute and store the token.
        lock (_state)
        {
            long result = _state.GetRuntimeHash();
            // The token is built only on the first call, so the tick count read below is fixed
            // from then on.
            if (result == 0L)
            {
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                List<byte> bytes = new List<byte>();
                AssemblyName assemblyName;
                try
                {
                    assemblyName = executingAssembly.GetName();
                }
                catch
                {
                    assemblyName = new AssemblyName(executingAssembly.FullName);
                }
                byte[] publicKeyToken = assemblyName.GetPublicKeyToken();
                // An empty public key token is treated like none, so nothing is added for an
                // unsigned assembly.
                if (publicKeyToken != null && publicKeyToken.Length == 0)
                    publicKeyToken = null;
                if (publicKeyToken != null)
                    bytes.AddRange(publicKeyToken);

                bytes.AddRange(Encoding.Unicode.GetBytes(assemblyName.Name));

                int typeToken = GetMetadataToken(typeof(IntegrityGuard));
                int probeValue = ClockProbe.GetProbeValue();
                // The bytes of the type token and the tick count are interleaved in a fixed order,
                // and changing that order changes every token.
                bytes.Add((byte)(typeToken >> 16));
                bytes.Add((byte)(probeValue >> 24));
                bytes.Add((byte)(typeToken >> 8));
                bytes.Add((byte)probeValue);
                bytes.Add((byte)(typeToken >> 24));
                bytes.Add((byte)(probeValue >> 16));
                bytes.Add((byte)typeToken);
                bytes.Add((byte)(probeValue >> 8));
                int count = bytes.Count;
                ulong hash = 0;
                // Each byte is folded into the 64-bit hash with an add, a shift-add and an
                // xor-shift, and its list entry is zeroed after use.
                for (int index = 0; index != count; ++index)
                {
                    hash += bytes[index];
                    hash += hash << 20;
                    hash ^= hash >> 12;
                    bytes[index] = 0;
                }
                // Closing shift steps spread the last bytes over all 64 bits before the fixed
                // constant is XORed in.
                ulong step1 = hash + (hash << 6);
                ulong step2 = step1 ^ (step1 >> 22);
                ulong step3 = step2 + (step2 << 30);
                result = (long)step3 ^ -6674656253862206539L;
                _state.SetRuntimeHash(result);
            }
            return result;
        }
    }

   [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ApplyIntegrityMask(byte[] data)
    {
        // For a foreign caller the data is left unchanged.
        if (Assembly.GetCallingAssembly() != typeof(IntegrityGuard).Assembly || !CheckCaller())
            return;
        long token = ComputeIntegrityToken();
        // The mask takes the token's bytes in a fixed shuffled order: mask[0] holds bits 0-7,
        // mask[1] bits 40-47, and so on.
        byte[] mask = new byte[8]
        {
      (byte) token,
      (byte) (token >> 40),
      (byte) (token >> 56),
      (byte) (token >> 48),
      (byte) (token >> 32),
      (byte) (token >> 24),
      (byte) (token >> 16),
      (byte) (token >> 8)
        };
        int length = data.Length;
        for (int index = 0; index != length; ++index)
            data[index] ^= (byte)(mask[index & 7] + index);
    }

   [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool CheckCaller()
    {
        if (!IsCalledFromOwnAssembly())
            return false;
        return true;
    }

   [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool IsCalledFromOwnAssembly()
    {
        // Frame 3 counts from this method: 0 is IsCalledFromOwnAssembly, 1 is CheckCaller, 2 is
        // the public guard method, and 3 is that method's caller.
        StackFrame frame = new StackTrace().GetFrame(3);
        var methodBase = frame == null ? null : frame.GetMethod();
        var declaringType = methodBase == null ? null : methodBase.DeclaringType;
        if (declaringType == typeof(System.RuntimeMethodHandle))
            return false;
        // A missing frame, method or declaring type also fails the check.
        if (declaringType == null)
            return false;
        if (declaringType.Assembly != typeof(IntegrityGuard).Assembly)
            return false;
        return true;
    }

    private static int GetMetadataToken(Type t)
    {
        return t.MetadataToken;
    }

    private sealed partial class ChecksumState
    {
        private int _high;
        private int _low;

        /// <summary>
        /// The state starts at zero, which ComputeIntegrityToken reads as not yet computed.
        /// </summary>
        internal ChecksumState() { SetRuntimeHash(0L); }
    }

    private sealed class TokenCalculator
    {
        public TokenCalculator() { }

       [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ComputeClassToken()
        {
            // The metadata tokens of several nested types are combined with a fresh random number,
            // so the result can differ from one call to the next.
            return IntegrityGuard.TokenMixer.Mix(IntegrityGuard.GetMetadataToken(typeof(IntegrityGuard.TokenCalculator)),
             IntegrityGuard.TokenMixer.Combine(IntegrityGuard.TokenMixer.Fold(IntegrityGuard.GetMetadataToken(typeof(IntegrityGuard.RandomProbe)), 
                                 IntegrityGuard.GetMetadataToken(typeof(IntegrityGuard.ClockProbe))
                                ),
                       IntegrityGuard.TokenMixer.Combine(IntegrityGuard.GetMetadataToken(typeof(IntegrityGuard.TypeProbeB)) ^ ~unchecked(-(-~-~~-~-~-865072493)), 
                                 IntegrityGuard.RandomProbe.GetProbeValue()
                                )
                      )
                     );
        }
    }

    private sealed partial class ClockProbe
    {
        public ClockProbe() { }
    }
    private sealed class EmptyMarkerA
    {
        public EmptyMarkerA() { }
    }
    private sealed class TypeProbeB
    {
        public TypeProbeB() { }
    }
    private sealed class EmptyMarkerC
    {
        public EmptyMarkerC() { }
    }
    private sealed partial class RandomProbe
    {
        public RandomProbe() { }
    }
}
