/*
 * Stand-in for Windows' winscard.dll, which Mono finds as libwinscard.so: the functions that
 * ZalteLin's TPCSC declares, with Windows' types and layouts, handed on to Debian's pcsclite
 * (loaded with dlopen). On 64-bit Linux pcsclite's DWORDs, handles and structures are wider, and its
 * raw protocol is 4 where Windows' is 0x10000; this converts both ways. Where pcsclite answers
 * otherwise than Windows in what ZalteLin relies on, this answers as Windows does: the
 * "\\?PnP?\Notification" reader returns at once to a caller that doesn't know the reader count,
 * with the count in the high word of its event state.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef uint32_t DWORD;
typedef int32_t LONG;
typedef uintptr_t HANDLE;

typedef struct { const char *szReader; void *pvUserData; DWORD dwCurrentState, dwEventState, cbAtr; unsigned char rgbAtr[36]; } SCARD_READERSTATEA;
typedef struct { DWORD dwProtocol, cbPciLength; } SCARD_IO_REQUEST;
typedef struct { const char *szReader; void *pvUserData; unsigned long dwCurrentState, dwEventState, cbAtr; unsigned char rgbAtr[33]; } pcsc_readerstate;
typedef struct { unsigned long dwProtocol, cbPciLength; } pcsc_io_request;

#define SCARD_E_NO_SERVICE ((LONG)0x8010001D)
#define SCARD_E_NO_READERS_AVAILABLE ((LONG)0x8010002E)
#define SCARD_STATE_CHANGED 2
#define PNP_READER "\\\\?PnP?\\Notification"

static void *pcsc(const char *name)
{
    static void *lib;
    if (!lib)
        lib = dlopen("libpcsclite.so.1", RTLD_NOW | RTLD_LOCAL | RTLD_DEEPBIND);
    return lib ? dlsym(lib, name) : NULL;
}

/* Calls pcsclite's function of that name, or answers SCARD_E_NO_SERVICE without pcsclite. */
#define PCSC(name, type, ...) (pcsc(#name) ? (LONG)((type)pcsc(#name))(__VA_ARGS__) : SCARD_E_NO_SERVICE)

static unsigned long pcsc_protocol(DWORD protocol)
{
    return (protocol & 7) | (protocol & 0x10000 ? 4 : 0);
}

static DWORD windows_protocol(unsigned long protocol)
{
    return (DWORD)((protocol & 3) | (protocol & 4 ? 0x10000 : 0));
}

LONG SCardEstablishContext(DWORD dwScope, const void *pvReserved1, const void *pvReserved2, HANDLE *phContext)
{
    long context = 0;
    LONG result = PCSC(SCardEstablishContext, long (*)(unsigned long, const void *, const void *, long *), dwScope, pvReserved1, pvReserved2, &context);
    *phContext = (HANDLE)context;
    return result;
}

LONG SCardReleaseContext(HANDLE hContext)
{
    return PCSC(SCardReleaseContext, long (*)(long), (long)hContext);
}

/* The number of readers, or -1 when pcsclite can't list them. */
static long reader_count(HANDLE hContext)
{
    unsigned long length = 0;
    long count = 0;
    LONG result = PCSC(SCardListReaders, long (*)(long, const char *, char *, unsigned long *), (long)hContext, NULL, NULL, &length);
    if (result == SCARD_E_NO_READERS_AVAILABLE)
        return 0;
    char *names = result == 0 ? malloc(length) : NULL;
    if (names && PCSC(SCardListReaders, long (*)(long, const char *, char *, unsigned long *), (long)hContext, NULL, names, &length) == 0)
        for (char *name = names; *name; name += strlen(name) + 1)
            count++;
    else
        count = -1;
    free(names);
    return count;
}

static LONG pnp_status_change(HANDLE hContext, DWORD dwTimeout, SCARD_READERSTATEA *state)
{
    long count = reader_count(hContext);
    if (count >= 0 && count == (long)(state->dwCurrentState >> 16))
    {
        pcsc_readerstate pnp = { PNP_READER, state->pvUserData, state->dwCurrentState, 0, 0, {0} };
        LONG result = PCSC(SCardGetStatusChange, long (*)(long, unsigned long, pcsc_readerstate *, unsigned long), (long)hContext, dwTimeout, &pnp, 1);
        if (result != 0)
            return result;
        count = reader_count(hContext);
    }
    if (count < 0)
        return SCARD_E_NO_SERVICE;
    state->dwEventState = (DWORD)count << 16 | SCARD_STATE_CHANGED;
    return 0;
}

LONG SCardGetStatusChangeA(HANDLE hContext, DWORD dwTimeout, SCARD_READERSTATEA *rgReaderStates, DWORD cReaders)
{
    if (cReaders == 1 && strcasecmp(rgReaderStates->szReader, PNP_READER) == 0)
        return pnp_status_change(hContext, dwTimeout, rgReaderStates);
    pcsc_readerstate *states = calloc(cReaders ? cReaders : 1, sizeof(pcsc_readerstate));
    for (DWORD i = 0; i < cReaders; i++)
    {
        states[i].szReader = rgReaderStates[i].szReader;
        states[i].pvUserData = rgReaderStates[i].pvUserData;
        states[i].dwCurrentState = rgReaderStates[i].dwCurrentState;
    }
    LONG result = PCSC(SCardGetStatusChange, long (*)(long, unsigned long, pcsc_readerstate *, unsigned long), (long)hContext, dwTimeout, states, cReaders);
    for (DWORD i = 0; i < cReaders; i++)
    {
        rgReaderStates[i].dwEventState = (DWORD)states[i].dwEventState;
        rgReaderStates[i].cbAtr = (DWORD)(states[i].cbAtr < 33 ? states[i].cbAtr : 33);
        memcpy(rgReaderStates[i].rgbAtr, states[i].rgbAtr, rgReaderStates[i].cbAtr);
    }
    free(states);
    return result;
}

LONG SCardConnectA(HANDLE hContext, const char *szReader, DWORD dwShareMode, DWORD dwPreferredProtocols, HANDLE *phCard, DWORD *pdwActiveProtocol)
{
    long card = 0;
    unsigned long protocol = 0;
    LONG result = PCSC(SCardConnect, long (*)(long, const char *, unsigned long, unsigned long, long *, unsigned long *),
        (long)hContext, szReader, dwShareMode, pcsc_protocol(dwPreferredProtocols), &card, &protocol);
    *phCard = (HANDLE)card;
    *pdwActiveProtocol = windows_protocol(protocol);
    return result;
}

LONG SCardReconnect(HANDLE hCard, DWORD dwShareMode, DWORD dwPreferredProtocols, DWORD dwInitialization, DWORD *pdwActiveProtocol)
{
    unsigned long protocol = 0;
    LONG result = PCSC(SCardReconnect, long (*)(long, unsigned long, unsigned long, unsigned long, unsigned long *),
        (long)hCard, dwShareMode, pcsc_protocol(dwPreferredProtocols), dwInitialization, &protocol);
    *pdwActiveProtocol = windows_protocol(protocol);
    return result;
}

LONG SCardDisconnect(HANDLE hCard, DWORD dwDisposition)
{
    return PCSC(SCardDisconnect, long (*)(long, unsigned long), (long)hCard, dwDisposition);
}

LONG SCardTransmit(HANDLE hCard, const SCARD_IO_REQUEST *pioSendPci, const unsigned char *pbSendBuffer, DWORD cbSendLength,
    SCARD_IO_REQUEST *pioRecvPci, unsigned char *pbRecvBuffer, DWORD *pcbRecvLength)
{
    pcsc_io_request send = { pcsc_protocol(pioSendPci->dwProtocol), sizeof(pcsc_io_request) }, receive = { 0, sizeof(pcsc_io_request) };
    unsigned long length = *pcbRecvLength;
    LONG result = PCSC(SCardTransmit, long (*)(long, const pcsc_io_request *, const unsigned char *, unsigned long, pcsc_io_request *, unsigned char *, unsigned long *),
        (long)hCard, &send, pbSendBuffer, cbSendLength, pioRecvPci ? &receive : NULL, pbRecvBuffer, &length);
    *pcbRecvLength = (DWORD)length;
    if (pioRecvPci)
    {
        pioRecvPci->dwProtocol = windows_protocol(receive.dwProtocol);
        pioRecvPci->cbPciLength = sizeof(SCARD_IO_REQUEST);
    }
    return result;
}
