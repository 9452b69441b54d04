/*
 * Stand-in for the maker's EjTools.dll, which cannot be had here: a plain SHA-1 (FIPS 180-1)
 * with the three entry points that SHA/SHA.cs imports. All state lives in the caller's 92-byte
 * packed context (total[2], state[5], buffer[64]), so a context copied by value goes on alone.
 * Built by src/EjViewer.csproj into libEjTools.so beside EjViewer.exe.
 */
#include <stdint.h>
#include <string.h>

#pragma pack(push, 1)
typedef struct {
    uint32_t total[2];
    uint32_t state[5];
    unsigned char buffer[64];
} sha1_context;
#pragma pack(pop)

#define ROL(x, n) (((x) << (n)) | ((x) >> (32 - (n))))

static void sha1_process(sha1_context *ctx, const unsigned char data[64])
{
    uint32_t w[80], a, b, c, d, e, f, k, t;
    int i;

    for (i = 0; i < 16; i++)
        w[i] = (uint32_t)data[4 * i] << 24 | (uint32_t)data[4 * i + 1] << 16
             | (uint32_t)data[4 * i + 2] << 8 | data[4 * i + 3];
    for (; i < 80; i++)
        w[i] = ROL(w[i - 3] ^ w[i - 8] ^ w[i - 14] ^ w[i - 16], 1);

    a = ctx->state[0]; b = ctx->state[1]; c = ctx->state[2]; d = ctx->state[3]; e = ctx->state[4];
    for (i = 0; i < 80; i++) {
        if (i < 20)      { f = (b & c) | (~b & d);          k = 0x5A827999; }
        else if (i < 40) { f = b ^ c ^ d;                   k = 0x6ED9EBA1; }
        else if (i < 60) { f = (b & c) | (b & d) | (c & d); k = 0x8F1BBCDC; }
        else             { f = b ^ c ^ d;                   k = 0xCA62C1D6; }
        t = ROL(a, 5) + f + e + k + w[i];
        e = d; d = c; c = ROL(b, 30); b = a; a = t;
    }
    ctx->state[0] += a; ctx->state[1] += b; ctx->state[2] += c; ctx->state[3] += d; ctx->state[4] += e;
}

void sec_sha1_init(sha1_context *ctx)
{
    memset(ctx, 0, sizeof(*ctx));
    ctx->state[0] = 0x67452301;
    ctx->state[1] = 0xEFCDAB89;
    ctx->state[2] = 0x98BADCFE;
    ctx->state[3] = 0x10325476;
    ctx->state[4] = 0xC3D2E1F0;
}

void sec_sha1_update(sha1_context *ctx, const unsigned char *input, int length)
{
    uint32_t used;

    while (length-- > 0) {
        used = ctx->total[0] & 63;
        ctx->buffer[used] = *input++;
        if (++ctx->total[0] == 0)
            ctx->total[1]++;
        if (used == 63)
            sha1_process(ctx, ctx->buffer);
    }
}

void sec_sha1_final(sha1_context *ctx, unsigned char digest[20])
{
    uint32_t high = ctx->total[1] << 3 | ctx->total[0] >> 29, low = ctx->total[0] << 3;
    unsigned char length[8];
    int i;

    for (i = 0; i < 4; i++) {
        length[i] = (unsigned char)(high >> (24 - 8 * i));
        length[i + 4] = (unsigned char)(low >> (24 - 8 * i));
    }
    sec_sha1_update(ctx, (const unsigned char *)"\x80", 1);
    while ((ctx->total[0] & 63) != 56)
        sec_sha1_update(ctx, (const unsigned char *)"", 1);
    sec_sha1_update(ctx, length, 8);
    for (i = 0; i < 20; i++)
        digest[i] = (unsigned char)(ctx->state[i / 4] >> (24 - 8 * (i % 4)));
}
