/*
 * Sustituto de sms.dll, la API de SMS del teléfono (un dispositivo que aquí no existe).
 * Mantiene las tres funciones que SMS.cs llama, con sus argumentos; en lugar de enviar el
 * mensaje añade una línea "número<TAB>texto" al fichero que nombra la variable de entorno
 * SMS_OUTBOX (por defecto sms-outbox.txt en la carpeta actual).
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define SMS_MODE_SEND 0x2

static const char *SMS_MSGTYPE_TEXT = "Microsoft Text SMS Protocol";

/* Escribe en f n unidades UTF-16 (little endian) como UTF-8. */
static void EscribeUtf16(FILE *f, const unsigned char *p, size_t n)
{
	size_t i;
	for (i = 0; i < n; i++)
	{
		uint32_t c = p[2 * i] | (p[2 * i + 1] << 8);
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < n)
		{
			uint32_t d = p[2 * i + 2] | (p[2 * i + 3] << 8);
			if (d >= 0xDC00 && d < 0xE000)
			{
				c = 0x10000 + ((c - 0xD800) << 10) + (d - 0xDC00);
				i++;
			}
		}
		if (c < 0x80) fputc(c, f);
		else if (c < 0x800) { fputc(0xC0 | (c >> 6), f); fputc(0x80 | (c & 0x3F), f); }
		else if (c < 0x10000) { fputc(0xE0 | (c >> 12), f); fputc(0x80 | ((c >> 6) & 0x3F), f); fputc(0x80 | (c & 0x3F), f); }
		else { fputc(0xF0 | (c >> 18), f); fputc(0x80 | ((c >> 12) & 0x3F), f); fputc(0x80 | ((c >> 6) & 0x3F), f); fputc(0x80 | (c & 0x3F), f); }
	}
}

intptr_t SmsOpen(const char *ptsMessageProtocol, intptr_t dwMessageModes, intptr_t *psmshHandle, intptr_t phMessageAvailableEvent)
{
	if (ptsMessageProtocol == NULL || strcmp(ptsMessageProtocol, SMS_MSGTYPE_TEXT) != 0 || dwMessageModes != SMS_MODE_SEND)
		return 1;
	*psmshHandle = (intptr_t)malloc(1);
	return 0;
}

intptr_t SmsSendMessage(intptr_t smshHandle, intptr_t psmsaSMSCAddress, const unsigned char *psmsaDestinationAddress,
	intptr_t pstValidityPeriod, const unsigned char *pbData, intptr_t dwDataSize, const unsigned char *pbProviderSpecificData,
	intptr_t dwProviderSpecificDataSize, int smsdeDataEncoding, intptr_t dwOptions, intptr_t psmsmidMessageID)
{
	/* Dirección: 4 bytes de tipo y el número en UTF-16 terminado en ceros (256 caracteres como mucho). */
	const unsigned char *numero = psmsaDestinationAddress + 4;
	size_t n = 0;
	const char *ruta = getenv("SMS_OUTBOX");
	FILE *f;

	if (smshHandle == 0) return 1;
	while (n < 256 && (numero[2 * n] | numero[2 * n + 1])) n++;
	if (n == 0) return 1;

	f = fopen(ruta != NULL && *ruta ? ruta : "sms-outbox.txt", "a");
	if (f == NULL) return 1;
	EscribeUtf16(f, numero, n);
	fputc('\t', f);
	EscribeUtf16(f, pbData, (size_t)dwDataSize / 2);
	fputc('\n', f);
	fclose(f);
	return 0;
}

intptr_t SmsClose(intptr_t smshHandle)
{
	free((void *)smshHandle);
	return 0;
}
