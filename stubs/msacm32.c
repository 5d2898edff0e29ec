/* A small working replacement, for Mono off Windows, for the ACM MP3 codec of Msacm32.dll: only
 * the calls that NAudio's AcmStream makes to turn MPEG Layer 3 frames into 16-bit PCM. The
 * decoding is handed on to libmpg123. Directory.Build.targets builds it as libMsacm32.so beside
 * NAudio.dll. */
#include <stdint.h>
#include <stdlib.h>
#include <mpg123.h>

#define MMSYSERR_ERROR 1
#define ACMERR_NOTPOSSIBLE 512
#define ACM_STREAMSIZEF_DESTINATION 0x1
#define ACM_STREAMCONVERTF_START 0x10
#define WAVE_FORMAT_PCM 1
#define WAVE_FORMAT_MPEGLAYER3 0x55

#pragma pack(push, 2)
typedef struct {
    uint16_t formatTag, channels;
    uint32_t samplesPerSec, avgBytesPerSec;
    uint16_t blockAlign, bitsPerSample, extraSize;
} WaveFormat;
#pragma pack(pop)

typedef struct {
    uint32_t size, status;
    uintptr_t user;
    unsigned char *source;
    uint32_t sourceLength, sourceLengthUsed;
    uintptr_t sourceUser;
    unsigned char *dest;
    uint32_t destLength, destLengthUsed;
} AcmStreamHeader;

typedef struct {
    mpg123_handle *decoder;
    uint32_t sourceBytesPerSec, destBytesPerSec;
} AcmStream;

int acmFormatSuggest(void *driver, const WaveFormat *source, WaveFormat *dest, uint32_t destSize,
                     uint32_t flags) {
    if (source->formatTag != WAVE_FORMAT_MPEGLAYER3 || destSize < sizeof(WaveFormat)) {
        return ACMERR_NOTPOSSIBLE;
    }
    dest->formatTag = WAVE_FORMAT_PCM;
    dest->channels = source->channels;
    dest->samplesPerSec = source->samplesPerSec;
    dest->bitsPerSample = 16;
    dest->blockAlign = 2 * source->channels;
    dest->avgBytesPerSec = dest->samplesPerSec * dest->blockAlign;
    dest->extraSize = 0;
    return 0;
}

int acmStreamOpen(AcmStream **stream, void *driver, const WaveFormat *source,
                  const WaveFormat *dest, void *filter, uintptr_t callback, uintptr_t instance,
                  uint32_t flags) {
    if (source->formatTag != WAVE_FORMAT_MPEGLAYER3 || dest->formatTag != WAVE_FORMAT_PCM
        || dest->bitsPerSample != 16) {
        return ACMERR_NOTPOSSIBLE;
    }
    mpg123_handle *decoder = mpg123_new(NULL, NULL);
    if (decoder == NULL) {
        return MMSYSERR_ERROR;
    }
    mpg123_param(decoder, MPG123_ADD_FLAGS, MPG123_QUIET, 0);
    mpg123_format_none(decoder);
    /* MPG123_MONO and MPG123_STEREO are 1 and 2, the channel counts themselves. */
    mpg123_format(decoder, dest->samplesPerSec, dest->channels, MPG123_ENC_SIGNED_16);
    mpg123_open_feed(decoder);
    *stream = malloc(sizeof(AcmStream));
    (*stream)->decoder = decoder;
    (*stream)->sourceBytesPerSec = source->avgBytesPerSec;
    (*stream)->destBytesPerSec = dest->avgBytesPerSec;
    return 0;
}

int acmStreamSize(AcmStream *stream, uint32_t input, uint32_t *output, uint32_t flags) {
    *output = (flags & ACM_STREAMSIZEF_DESTINATION)
        ? (uint64_t)input * stream->sourceBytesPerSec / stream->destBytesPerSec
        : (uint64_t)input * stream->destBytesPerSec / stream->sourceBytesPerSec;
    return 0;
}

int acmStreamPrepareHeader(AcmStream *stream, AcmStreamHeader *header, uint32_t flags) { return 0; }
int acmStreamUnprepareHeader(AcmStream *stream, AcmStreamHeader *header, uint32_t flags) { return 0; }

/* Feeds the whole source buffer to the decoder and writes out what it has decoded, up to the
 * destination's length; the rest waits in the decoder for the next call. */
int acmStreamConvert(AcmStream *stream, AcmStreamHeader *header, uint32_t flags) {
    size_t decoded;
    int result;
    if (flags & ACM_STREAMCONVERTF_START) {
        mpg123_close(stream->decoder);
        mpg123_open_feed(stream->decoder);
    }
    if (mpg123_feed(stream->decoder, header->source, header->sourceLength) != MPG123_OK) {
        return MMSYSERR_ERROR;
    }
    header->sourceLengthUsed = header->sourceLength;
    header->destLengthUsed = 0;
    do {
        result = mpg123_read(stream->decoder, header->dest + header->destLengthUsed,
                             header->destLength - header->destLengthUsed, &decoded);
        header->destLengthUsed += decoded;
    } while ((result == MPG123_OK || result == MPG123_NEW_FORMAT)
             && header->destLengthUsed < header->destLength);
    return (result == MPG123_OK || result == MPG123_NEW_FORMAT || result == MPG123_NEED_MORE)
        ? 0 : MMSYSERR_ERROR;
}

int acmStreamClose(AcmStream *stream, uint32_t flags) {
    mpg123_delete(stream->decoder);
    free(stream);
    return 0;
}
