/* Stand-in for kernel32.dll under Mono: the calls the program imports, one file per group. */
/* pipe.c: CreateNamedPipe and ConnectNamedPipe. The named pipe \\.\pipe\NAME is a Unix domain socket
   at /tmp/NAME, where a client on this machine connects. Mono's FileStream takes only descriptors
   Mono has opened itself, so the handle is one Mono opens on /dev/null, with the listening socket
   and then the accepted connection put in its place. */
#define _GNU_SOURCE
#include <errno.h>
#include <poll.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <sys/un.h>
#include <unistd.h>

typedef struct _MonoObject MonoObject;
void *mono_get_corlib(void);
void *mono_domain_get(void);
void *mono_string_new(void *domain, const char *text);
void *mono_method_desc_new(const char *name, int include_namespace);
void *mono_method_desc_search_in_image(void *desc, void *image);
MonoObject *mono_runtime_invoke(void *method, void *obj, void **params, MonoObject **exc);
void *mono_object_unbox(MonoObject *obj);
void *mono_threads_enter_gc_unsafe_region(void **stackdata);
void mono_threads_exit_gc_unsafe_region(void *cookie, void **stackdata);

/* The inode of each handle's listening socket, by handle. */
#define MAX_HANDLES 4096
static ino_t listening[MAX_HANDLES];

/* A descriptor that Mono knows: MonoIO.Open("/dev/null", Open, ReadWrite, ReadWrite, None). A call
   from a P/Invoke runs outside the runtime's safe region, so it enters that region first. */
static int mono_descriptor(void)
{
	static void *method;
	int mode = 3, access = 3, share = 3, options = 0, error = -1, descriptor = -1;
	MonoObject *exc = NULL, *result;
	void *stackdata, *cookie = mono_threads_enter_gc_unsafe_region(&stackdata);
	void *params[] = { mono_string_new(mono_domain_get(), "/dev/null"), &mode, &access, &share, &options, &error };

	if (method == NULL)
		method = mono_method_desc_search_in_image(mono_method_desc_new("System.IO.MonoIO:Open(string,System.IO.FileMode,"
			"System.IO.FileAccess,System.IO.FileShare,System.IO.FileOptions,System.IO.MonoIOError&)", 1), mono_get_corlib());
	result = mono_runtime_invoke(method, NULL, params, &exc);
	if (exc == NULL && error == 0)
		descriptor = (int)*(intptr_t *)mono_object_unbox(result);
	mono_threads_exit_gc_unsafe_region(cookie, &stackdata);
	return descriptor;
}

/* Returns a handle listening on the pipe's socket, or -1 (INVALID_HANDLE_VALUE) with errno set. */
intptr_t CreateNamedPipe(const char *name, uint32_t openMode, uint32_t pipeMode, uint32_t maxInstances,
	uint32_t outBufferSize, uint32_t inBufferSize, uint32_t defaultTimeOut, void *securityAttributes)
{
	struct sockaddr_un address = { AF_UNIX };
	const char *last = strrchr(name, '\\');
	struct stat status;
	int fd = socket(AF_UNIX, SOCK_STREAM | SOCK_CLOEXEC, 0), handle = -1, error;

	snprintf(address.sun_path, sizeof address.sun_path, "/tmp/%s", last ? last + 1 : name);
	unlink(address.sun_path);
	if (fd >= 0 && bind(fd, (struct sockaddr *)&address, sizeof address) == 0 && listen(fd, maxInstances) == 0)
		handle = mono_descriptor();
	error = errno;
	if (handle >= 0)
		dup2(fd, handle);
	if (handle >= 0 && handle < MAX_HANDLES && fstat(handle, &status) == 0)
		listening[handle] = status.st_ino;
	if (fd >= 0)
		close(fd);
	errno = error;
	return handle;
}

/* Waits for a client; the handle then carries the connection. Fails (0) once the handle is closed:
   its number may by then stand for another file, so the socket is known by the inode it had when
   it was created. */
int ConnectNamedPipe(intptr_t handle, void *overlapped)
{
	struct pollfd wait = { (int)handle, POLLIN };
	struct stat now;
	int connection, ready;

	do
		if (handle >= MAX_HANDLES || fstat((int)handle, &now) != 0 || now.st_ino != listening[handle]) {
			errno = EBADF;
			return 0;
		}
	while ((ready = poll(&wait, 1, 200)) == 0 || (ready < 0 && errno == EINTR));
	if (wait.revents & POLLNVAL) {
		errno = EBADF;
		return 0;
	}
	connection = accept4((int)handle, NULL, NULL, SOCK_CLOEXEC);
	if (connection < 0)
		return 0;
	dup2(connection, (int)handle);
	close(connection);
	return 1;
}
