/*
 * Stand-in for the Windows Mobile device's coredll.dll, built into libcoredll.so beside
 * CompactCleaner.exe. It holds only the functions that Common.win32API declares, and plays the
 * device on this machine: DEVICE_ROOT (unset: ./device) is the device's \, a storage holds at
 * most 8 MiB, a mount point is a storage card, and the soft reset is a printed line.
 */
#define _XOPEN_SOURCE 700
#include <ftw.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/statvfs.h>
#include <unistd.h>
#include <X11/Xlib.h>
#include <X11/Xatom.h>

#define IOCTL_HAL_REBOOT 0x0101003C
#define DEVICE_STORAGE_BYTES (8ULL * 1024 * 1024)
#define FILE_ATTRIBUTE_READONLY 0x1
#define FILE_ATTRIBUTE_DIRECTORY 0x10
#define FILE_ATTRIBUTE_NORMAL 0x80
#define FILE_ATTRIBUTE_TEMPORARY 0x100

void *GetActiveWindow(void)
{
	return 0;
}

static const char *device_folder(int csidl)
{
	switch (csidl) {
	case 0x0002: return "/Windows/Start Menu/Programs";
	case 0x000b: return "/Windows/Start Menu";
	case 0x0020: return "/Windows/Profiles/guest/Temporary Internet Files";
	case 0x0021: return "/Windows/Profiles/guest/Cookies";
	case 0x0022: return "/Windows/Profiles/guest/History";
	case 0x0024: return "/Windows";
	case 0x0026: return "/Program Files";
	}
	return NULL;
}

/* The caller's buffer is MAX_PATH (260) characters, as on the device. */
int SHGetSpecialFolderPath(void *hwnd, char *path, int csidl, int create)
{
	const char *root = getenv("DEVICE_ROOT");
	const char *folder = device_folder(csidl);
	char full[4096], cwd[4096];
	if (folder == NULL)
		return 0;
	if (root == NULL || root[0] == 0) {
		if (getcwd(cwd, sizeof cwd) == NULL)
			return 0;
		strcat(cwd, "/device");
		root = cwd;
	}
	if (snprintf(full, sizeof full, "%s%s", root, folder) >= 260)
		return 0;
	if (create) {
		char *p;
		for (p = full + 1; ; p++) {
			if (*p == '/' || *p == 0) {
				char c = *p;
				*p = 0;
				mkdir(full, 0755);
				*p = c;
				if (c == 0)
					break;
			}
		}
	}
	strcpy(path, full);
	return 1;
}

static Window find_title(Display *d, Window w, const char *title, Atom net_wm_name, Atom utf8)
{
	Window root, parent, *children = NULL, found = 0;
	unsigned int n, i;
	char *name = NULL;
	Atom type;
	int format;
	unsigned long count, after;
	unsigned char *prop = NULL;

	if (XFetchName(d, w, &name) && name != NULL) {
		if (strcmp(name, title) == 0)
			found = w;
		XFree(name);
	}
	if (!found && XGetWindowProperty(d, w, net_wm_name, 0, 1024, False, utf8, &type, &format,
			&count, &after, &prop) == Success && prop != NULL) {
		if (strcmp((char *)prop, title) == 0)
			found = w;
		XFree(prop);
	}
	if (!found && XQueryTree(d, w, &root, &parent, &children, &n)) {
		for (i = 0; i < n && !found; i++)
			found = find_title(d, children[i], title, net_wm_name, utf8);
		if (children)
			XFree(children);
	}
	return found;
}

/* A window on the X display whose title is lpWindowName; the class name is not looked at. */
void *FindWindowW(const char *lpClassName, const char *lpWindowName)
{
	Display *d;
	Window found;
	if (lpWindowName == NULL || (d = XOpenDisplay(NULL)) == NULL)
		return 0;
	found = find_title(d, DefaultRootWindow(d), lpWindowName,
		XInternAtom(d, "_NET_WM_NAME", False), XInternAtom(d, "UTF8_STRING", False));
	XCloseDisplay(d);
	return (void *)found;
}

int KernelIoControl(unsigned int code, void *in, unsigned int inSize, void *out,
	unsigned int outSize, void *returned)
{
	if (code != IOCTL_HAL_REBOOT)
		return 0;
	printf("coredll stand-in: the device would soft-reset now\n");
	fflush(stdout);
	return 1;
}

static uint64_t stored_bytes;

static int add_size(const char *path, const struct stat *st, int flag, struct FTW *ftw)
{
	if (flag == FTW_F)
		stored_bytes += st->st_size;
	return 0;
}

/* The volume's free bytes, never more than an 8 MiB storage less what is stored under dir. */
int GetDiskFreeSpaceEx(const char *dir, uint64_t *freeAvailable, uint64_t *total, uint64_t *totalFree)
{
	struct statvfs vfs;
	uint64_t free, left;
	if (statvfs(dir, &vfs) != 0)
		return 0;
	free = (uint64_t)vfs.f_bavail * vfs.f_frsize;
	stored_bytes = 0;
	nftw(dir, add_size, 16, FTW_PHYS | FTW_MOUNT);
	left = stored_bytes >= DEVICE_STORAGE_BYTES ? 0 : DEVICE_STORAGE_BYTES - stored_bytes;
	if (free > left)
		free = left;
	*freeAvailable = free;
	*totalFree = free;
	*total = DEVICE_STORAGE_BYTES;
	return 1;
}

/* A folder that is a mount point is marked FILE_ATTRIBUTE_TEMPORARY, as a storage card is. */
unsigned int GetFileAttributes(const char *path)
{
	struct stat st, up;
	char parent[4096];
	unsigned int attributes;
	if (stat(path, &st) != 0)
		return 0xFFFFFFFF;
	if (!S_ISDIR(st.st_mode))
		return access(path, W_OK) == 0 ? FILE_ATTRIBUTE_NORMAL : FILE_ATTRIBUTE_READONLY;
	attributes = FILE_ATTRIBUTE_DIRECTORY;
	snprintf(parent, sizeof parent, "%s/..", path);
	if (stat(parent, &up) == 0 && up.st_dev != st.st_dev)
		attributes |= FILE_ATTRIBUTE_TEMPORARY;
	return attributes;
}
