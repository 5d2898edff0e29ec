/* A plain stand-in, for Mono off Windows, for the sound device of winmm.dll: the waveOut calls
 * that NAudio's WaveOut makes on Play and Stop. No device exists here, so each call succeeds and
 * no sound is made. Directory.Build.targets builds it as libwinmm.so beside NAudio.dll. */
#include <stdint.h>

int waveOutOpen(void **waveOut, uintptr_t device, const void *format, uintptr_t callback,
                uintptr_t instance, uint32_t flags) {
    static int theDevice;
    *waveOut = &theDevice;
    return 0;
}

int waveOutPrepareHeader(void *waveOut, void *header, uint32_t size) { return 0; }
int waveOutWrite(void *waveOut, void *header, uint32_t size) { return 0; }
int waveOutReset(void *waveOut) { return 0; }
int waveOutUnprepareHeader(void *waveOut, void *header, uint32_t size) { return 0; }
int waveOutClose(void *waveOut) { return 0; }
